/*
 * Cycles a grid hazard through on, off and warning looks on a 1.5 second loop. setIt fixes the
 * cell, the phase and the child objects. Update advances a clock and calls toggleOn to show or
 * hide spikeOn, and shows spikeMed during the last third of the off time. setIt must run before
 * Update, because activeGO and mediumGO are only found there.
 */
using UnityEngine;

public class FlamesT : MonoBehaviour {

	public int spotX;
	public int spotY;
	public int timeShift;
	public float currentTime;
	public float totalTime;
	public float timeOn;
	public float timeOff;
	public bool isOn = false;
	private GameObject activeGO;
	private GameObject mediumGO;
	public bool isImpotent;

	public void setIt(int atX, int atY, LevelDrawing theLD, int timeS) {
		spotX = atX; spotY = atY;
		totalTime = 1.5f;
		timeShift = timeS;
		// Phase offset: timeShift 1 starts the clock at 1.0 while off, so spikeMed shows on the
		// first frame and the flame comes on at 1.5.
		currentTime = totalTime *(3f-timeShift) / 3f;
		// The flame is on for the first 0.5 s of each cycle and off for the remaining 1.0 s.
		timeOn = totalTime / 3f; timeOff = 2f*totalTime / 3f;
		activeGO = this.gameObject.transform.FindChild("spikeOn").gameObject;
		mediumGO = this.gameObject.transform.FindChild("spikeMed").gameObject;
		if(timeShift == 0) {
			isOn = true;
		}else {
			isOn = false;
		}
		activeGO.SetActive(isOn);
	}

	// Use this for initialization
	void Start () {
		isImpotent = false;
	}
	
	void toggleOn() {
		isImpotent = false;
		// toggleOn also clears isImpotent and hides the warning child, in either direction.
		isOn = !isOn;
		activeGO.SetActive(isOn);
		mediumGO.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		// At most one transition happens per frame; after the restart the clock is 0 and the flame
		// is on, so it stays lit until the clock passes 0.5.
		if(isOn && currentTime > timeOn) {
			toggleOn();
		}else if(!isOn && currentTime > totalTime) {
			currentTime = 0;
			toggleOn();
		}else if(!isOn && currentTime > 2f*timeOn) {
			mediumGO.SetActive(true);
		}
	}
}
