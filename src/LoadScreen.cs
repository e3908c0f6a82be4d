using UnityEngine;

/// <summary>
/// The paste box of Your Levels: what is pasted is loaded as a new level of yours and opened in
/// the editor.
/// </summary>
public class LoadScreen : MonoBehaviour {
	public EditorControl ec;
	public UIInput input;
	public UILabel label;

	private string pastedText = string.Empty;

	public void showLoad(string promptIs) {
		gameObject.SetActive(true);
		input.value = promptIs;
		label.text = promptIs;
		pastedText = string.Empty;
	}

	public void inputChanged() {
		pastedText = input.value;
	}

	public void loadHit() {
		ec.loadHit(pastedText, 1);
	}
}
