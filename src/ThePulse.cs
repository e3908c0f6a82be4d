/*
 * lightIt activates the object and adds 14 laser beam children with alpha 1.0 or 0.4 and strength
 * set to which; each call adds another 14.
 */
using UnityEngine;

public class ThePulse : MonoBehaviour {

	public GameObject violetLight;
	public GameObject orangeLight;
	public GameObject redLight;



	void FixedUpdate () {

	}

	void populateTheLaser(float withAlpha, int withStrength) {
		float move = 1.5f;
		float ratio = Screen.width*10f/Screen.height;
		float distThere = Mathf.Sqrt(0.25f*ratio*ratio+25f);
		// ratio is the view width when the height is 10 units, so distThere is the half diagonal:
		// about 10.2 at 16:9, giving fakeStart about 1.44. Beams then step 1.5 down-right from
		// there.
		float fakeStart = distThere/Mathf.Sqrt(2)*0.2f; //so some things we appear near middle

		int totalThere = 14;
		for (int i=0; i<totalThere; i++) {
			GameObject theLight = (GameObject)Instantiate( Resources.Load("BonusUI/SingleLaserBeam"));

			singleLaserBeam sLB = theLight.GetComponent<singleLaserBeam>();
			sLB.theAlpha = withAlpha;
			sLB.strength = withStrength;

			theLight.transform.parent = this.gameObject.transform;
			theLight.transform.localScale = new Vector3(1,1,1);
			theLight.transform.localPosition = new Vector3(fakeStart + i*move, -fakeStart-i*move, 0);
		}
	}

	public void lightIt(int which, bool fullStrength) {
		this.gameObject.SetActive(true);
		if (fullStrength) {
			populateTheLaser(1.0f,which);
		} else {
			populateTheLaser(0.4f,which);
		}
	}


}
