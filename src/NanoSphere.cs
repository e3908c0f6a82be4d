/*
 * Drives a beam stretched between two head children. setIt caches the children, optionally
 * rescales head1's offset and decides whether the beam runs vertically or horizontally. tryFiring
 * lights the beam in an energy colour for one second if the heads are within 2.7 units along that
 * axis, and Update counts that second down and returns the colour to white. setDistanceImage shows
 * or hides the beam and stretches it to the current gap. setIt must run first, since setBeamImage,
 * checkDistance and toggleOn read the children it caches.
 */
using UnityEngine;

public class NanoSphere : MonoBehaviour {

	public int spotX;
	public int spotY;
	public int timeShift;
	public float currentTime;
	public float totalTime = 1f;
	public int myEnergy;
	public bool isOn;
	public bool impotent;
	
	private GameObject head1;
	private GameObject head2;
	private GameObject nanoBeam;
	private float timeActive; 
	private bool isVertical;
	private GameLoop gl;

	public void setIt(int atX, int atY, LevelDrawing theLD, int timeS, int extraInfo) {
		spotX = atX; spotY = atY;
		gl = theLD.gl;
		myEnergy = 0;
		timeShift = timeS;
		// Two-phase offset: timeShift 0 starts the clock at 1, 1 at 0.5 and 2 at 0.
		currentTime = totalTime *(2f-timeShift) / 2f;
		nanoBeam = this.gameObject.transform.FindChild("nanoBeam").gameObject;
		head1 = this.gameObject.transform.FindChild("Head1").gameObject;
		head2 = this.gameObject.transform.FindChild("Head2").gameObject;
		setBeamImage();
		if(head1.GetComponent<SliderJoint2D>() != null) {
			// When head1 has a SliderJoint2D, its anchor is set to the negation of head1's world
			// position at this moment, before any extraInfo rescale.
			head1.GetComponent<SliderJoint2D>().anchor = new Vector2(-head1.transform.position.x, -head1.transform.position.y);
		}
		// extraInfo 1 halves head1's local offset and 3 multiplies it by 1.5; other values keep
		// the prefab offset.
		if(extraInfo == 1) { 
			head1.transform.localPosition =  new Vector3(head1.transform.localPosition.x *1f/2f, head1.transform.localPosition.y *1f/2f, head1.transform.localPosition.z  );
		}else if(extraInfo == 3) { 
			head1.transform.localPosition =  new Vector3(head1.transform.localPosition.x *3f/2f, head1.transform.localPosition.y *3f/2f, head1.transform.localPosition.z  );
		}
		// The axis with the larger local separation decides the orientation; equal separations
		// count as horizontal.
		if(Mathf.Abs(head1.transform.localPosition.x - head2.transform.localPosition.x) < Mathf.Abs(head1.transform.localPosition.y - head2.transform.localPosition.y)) { isVertical = true; }
		else { isVertical = false; }
	}
	
	void setBeamImage() {
		// Energy 0 shows the white beam, 1 violet, 2 orange and 3 red; any other value hides all
		// four beam children. The token children on both heads are always hidden here.
		bool isOrange = false; bool isWhite = false; bool isRed = false; bool isViolet = false;
		if(myEnergy == 1) { isViolet = true; }
		if(myEnergy == 2) { isOrange = true; }
		if(myEnergy == 3) { isRed = true;}
		if(myEnergy == 0) { isWhite = true; }
		
		head1.transform.FindChild("orangeToken").gameObject.SetActive(false);
		head1.transform.FindChild("violetToken").gameObject.SetActive(false);
		head1.transform.FindChild("redToken").gameObject.SetActive(false);
		head2.transform.FindChild("orangeToken").gameObject.SetActive(false);
		head2.transform.FindChild("violetToken").gameObject.SetActive(false);
		head2.transform.FindChild("redToken").gameObject.SetActive(false);
		nanoBeam.transform.FindChild("nanoBeamViolet").gameObject.SetActive(isViolet);
		nanoBeam.transform.FindChild("nanoBeamOrange").gameObject.SetActive(isOrange);
		nanoBeam.transform.FindChild("nanoBeamRed").gameObject.SetActive(isRed);
		nanoBeam.transform.FindChild("nanoBeamWhite").gameObject.SetActive(isWhite);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	void toggleOn() {
		isOn = !isOn;
		nanoBeam.SetActive(isOn);
		impotent = false;
	}
	
	public void setDistanceImage() {
		float totalDistanceSquared = checkDistance();
		// 81 * 0.09 = 7.29, the square of 2.7, so the beam appears only while the heads are at
		// most 2.7 units apart on the chosen axis.
		if(totalDistanceSquared <= 81f*0.09f) {
			nanoBeam.SetActive(true);
			// The scale is the gap divided by 2.7: heads 1.35 units apart give 0.5, and 2.7 units
			// gives the full length 1.
			float wouldBeight = Mathf.Sqrt(totalDistanceSquared/2.7f/2.7f);
			if(isVertical) { 
				nanoBeam.transform.localScale = new Vector3(1f, wouldBeight, 1f);
			}else {
				nanoBeam.transform.localScale = new Vector3(wouldBeight, 1f, 1f);
			}
		}else {
			nanoBeam.SetActive(false);
		}
	}
	
	float checkDistance() {
		// Uses world positions on the chosen axis only, and returns the squared gap so callers can
		// compare it without a square root.
		if(isVertical) {
			float ds = head1.transform.position.y - head2.transform.position.y;
			return ds*ds;
		}else {
			float ds = head1.transform.position.x - head2.transform.position.x;
			return ds*ds;
		}
	}
	
	public bool tryFiring(float withEnergy) {
		// If the heads are too far apart, the method returns false and changes nothing.
		float totalDistanceSquared = checkDistance();
		if(totalDistanceSquared <= 81f*0.09f) {
			isOn = true; impotent = false;
			timeActive = 1f;
			// These are exact float matches: 10 maps to energy 1, 2 to energy 2 and 0.5 to energy
			// 3; any other value keeps the previous energy, so the colour is unchanged.
			if(withEnergy == 10f) { myEnergy = 1; }
			if(withEnergy == 2f) { myEnergy = 2; }
			if(withEnergy == 0.5f) { myEnergy = 3; }
			setBeamImage();
			return true;
		}
		return false;
	}

	// Update is called once per frame
	void Update () {
		// After one second the energy returns to 0 and the beam turns white; isOn is cleared but
		// the beam's active state is left as it was.
		if(isOn) {
			timeActive -= Time.deltaTime;
			if(timeActive <= 0) {
				isOn = false;
				myEnergy = 0; 
				setBeamImage();
			}
		}
	}
}
