/*
 * Keeps a text field's content fixed and scrolls its view to follow the caret.
 */
using UnityEngine;

public class ScrollViewTweeker : MonoBehaviour {

	public UIInput theInput;
	public UILabel theLabel;
	public UIScrollView theScrollView;
	public int totalLines;

	private int linesDown;
	private int fontSize;
	public string permString;

	// Use this for initialization
	void Start () {
	
	}

	public void setPermString(string newString) {
		permString = newString;
		theLabel.text = permString;
		theInput.value= permString;
	}

	public void setTempString(string newString) {
		theLabel.text = newString;
		theInput.value= newString;
	}

	/// <summary>
	/// Any edit is undone by restoring permString; setTempString shows other text without replacing
	/// it.
	/// </summary>
	public void onChanged() {
		theLabel.text = permString;
		theInput.value= permString;
	}

	// Update is called once per frame
	void Update () {

		if (theInput.mCaret == null) { return; }
		fontSize = theLabel.fontSize;
		float caretAt = theInput.mCaret.geometry.verts[1].y;
		float moveDownBy = caretAt;

		moveDownBy += linesDown * fontSize;

		int fakeLineDown = linesDown;
		// Counts the whole lines the caret lies above the top or below totalLines lines down. With
		// fontSize 20, linesDown 0 and caret y 30, it steps twice and the view moves by -40.
		while (moveDownBy > 0) {
			fakeLineDown--;
			moveDownBy -= fontSize;
		}
		while (moveDownBy < (-fontSize*totalLines)) {
			fakeLineDown++;
			moveDownBy += fontSize;
		}

		theScrollView.MoveRelative(new Vector3(0, fontSize * (fakeLineDown-linesDown), 0));
		linesDown = fakeLineDown;

	}
}
