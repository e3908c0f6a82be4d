/*
 * A straight wire segment whose colour shows its off, medium or on state; WireTracer places it.
 */
using UnityEngine;

public class Wire : MonoBehaviour {

	public int parentButton; //0,1, or 2

	public SpriteRenderer mySR;
	public GameObject backWire;
	public GameObject frontWire;

	public Color onColor;
	public Color offColor;
	public Color medColor;

	public void turnOn() {
		mySR.color = onColor;
	}

	public void turnOff() {
		mySR.color = offColor;
	}

	public void turnMed() {
		mySR.color = medColor;
	}

	/// <summary>
	/// Sets the colours here, overriding any inspector values, and ends in the off colour.
	/// </summary>
	public void setInPlace(Vector2 toPlace, float withAngle, float withScale) {
		onColor = new Color(105f/255, 195f/255, 105f/255);
		offColor = new Color(184f/255, 97f/255, 97f/255);
		medColor = new Color(1, 1, 139f/255);

		this.gameObject.transform.localPosition = new Vector3(toPlace.x, toPlace.y, 0.22f);

		this.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,withAngle));
		// The length is withScale*320 plus the border (50 back, 30 front) on the side of its sign,
		// so negative lengths flip the sprite; withScale 1 gives 370 and 350.
		if (withScale > 0) {
			backWire.transform.localScale = new Vector3(withScale*320+50,50,1);
			frontWire.transform.localScale = new Vector3(withScale*320+30,30,1);
		} else {
			backWire.transform.localScale = new Vector3(withScale*320-50,50,1);
			frontWire.transform.localScale = new Vector3(withScale*320-30,30,1);
		}

		turnOff();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
