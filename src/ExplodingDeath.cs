/*
 * Plays two particle effects together at one spot; clearIt stops both.
 */
using UnityEngine;

public class ExplodingDeath : MonoBehaviour {

	public ParticleSystem theOne;
	public ParticleSystem theTwo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void popIt(Vector3 atPosition) {
		theOne.gameObject.transform.position = new Vector3(atPosition.x, atPosition.y, atPosition.z);
		// Calling Stop before Play restarts an effect that is still running, so each call gives a
		// fresh burst at the new spot.
		theOne.Stop();
		theOne.Play();

		theTwo.gameObject.transform.position = new Vector3(atPosition.x, atPosition.y, atPosition.z);
		theTwo.Stop();
		theTwo.Play();
	}

	public void clearIt() {
		theOne.Stop();
		theTwo.Stop();
	}
}
