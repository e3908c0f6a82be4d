/*
 * Bobs and rocks an object forever with two ping-pong iTween loops.
 */
using UnityEngine;

public class goalWiggle : MonoBehaviour {

	float centerX;
	float centerY;

	public float distUpDown;
	public float rotAmount;

	// Use this for initialization
	void Start () {
	
		// Zero inspector values fall back to 0.1 and 10 degrees.
		if (distUpDown == 0) {
			distUpDown = 0.1f;
		}
		if (rotAmount == 0) {
			rotAmount = 10;
		}

		centerX = this.gameObject.transform.position.x;
		centerY = this.gameObject.transform.position.y;

		this.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,rotAmount));

		// The 2.55 s bob and 1.55 s rock have different periods, so the motions drift out of step;
		// rotation swings from +rotAmount to -rotAmount.
		iTween.MoveTo(gameObject, iTween.Hash("x", centerX, "y", centerY-distUpDown, "easetype", iTween.EaseType.easeInOutSine, "time", 2.55f, "looptype", iTween.LoopType.pingPong));

		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,-rotAmount), "islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 1.55f, "looptype", iTween.LoopType.pingPong));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
