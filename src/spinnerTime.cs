/*
 * Bobs an object on a 1 s ping-pong tween and flips it about y on a frame count.
 */
using UnityEngine;

public class spinnerTime : MonoBehaviour {

	float rotationOfMe;
	float timePassed;
	float centerY;

	// Use this for initialization
	void Start () {
	
		centerY = this.gameObject.transform.position.y;
		this.gameObject.transform.localPosition = new Vector3(0,0.05f,transform.localPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash( "y", centerY-0.05f, "easetype", iTween.EaseType.easeInOutSine, "time", 1.0f, "looptype", iTween.LoopType.pingPong));

		// Starting at a random count up to 80 spreads the flips of several copies apart in time.
		timePassed = Mathf.RoundToInt(Random.value*80);

	}
	
	// Update is called once per frame
	void Update () {
	

		timePassed++;
		// Counts 81 to 116 turn 5 degrees per frame, a half turn over 36 frames; at 117 the
		// rotation snaps back to 0.
		if (timePassed > 80) {
			rotationOfMe += 5;
			transform.localRotation = Quaternion.Euler(new Vector3(0,rotationOfMe,0));
		}
		if (timePassed > (80+36)) {
			timePassed = 0;
			rotationOfMe = 0;
			transform.localRotation = Quaternion.Euler(new Vector3(0,rotationOfMe,0));
		}
	}
}
