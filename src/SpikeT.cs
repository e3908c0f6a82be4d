/*
 * Cycles a spike tile through on, off and warning sprites on a 4.5 second loop. It takes the three
 * sprites from the GameLoop and plays its spike sound each time the spikes rise. setIt must run
 * before Update, since it caches gl, the sprites and the SpriteRenderer; mySRGO must already be
 * set, because that renderer is read from it in setIt.
 */
using UnityEngine;

public class SpikeT : MonoBehaviour {

	public int spotX;
	public int spotY;
	public int timeShift;
	public float currentTime;
	public float totalTime;
	public float timeOn;
	public float timeOff;
	public bool isOn = false;
	private GameLoop gl;
	public GameObject mySRGO;
	private SpriteRenderer mySR;
	private Sprite spikeOn;
	private Sprite spikeMed;
	private Sprite spikeOff;
	
	public void setIt(int atX, int atY, LevelDrawing theLD, int timeS) {
		spotX = atX; spotY = atY;
		gl = theLD.gl;
		totalTime = 4.5f;
		timeShift = timeS;
		// timeShift 2 starts the clock at 1.5 while off, so the warning sprite appears at 3.0 and
		// the spikes rise at 4.5.
		currentTime = totalTime *(3f-timeShift) / 3f;
		// The spikes are up for the first 1.5 s of each cycle and down for 3 s.
		timeOn = totalTime / 3f; timeOff = 2f*totalTime / 3f;
		spikeOn = gl.spikeOn; spikeMed = gl.spikeMed; spikeOff = gl.spikeOff;
		mySR = mySRGO.GetComponent<SpriteRenderer>();
		// Only the isOn flag is set here; the sprite keeps its prefab image until the first
		// toggle.
		if(timeShift == 0) {
			isOn = true;
		}else {
			isOn = false;
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	void toggleOn(int which) {
		// which 1 raises the spikes, nudges the sprite up 0.035 and plays the sound; 2 and 3 show
		// the warning and lowered sprites and clear isOn.
		isOn = (which == 1);
		if(which == 1) {
			mySR.sprite = spikeOn;
			mySRGO.transform.localPosition = new Vector3(0, 0.035f, -0f);
			gl.ac.playSpikes();
		}
		if(which == 2) {
			mySR.sprite = spikeMed;
			mySRGO.transform.localPosition = new Vector3(0, 0, -0f);
		}
		if(which == 3) {
			mySR.sprite = spikeOff;
			mySRGO.transform.localPosition = new Vector3(0, 0, -0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		if(isOn && currentTime > timeOn) {
			toggleOn(3);
		}else if(!isOn && currentTime > totalTime) {
			currentTime = 0;
			toggleOn(1);
		}else if(!isOn && currentTime > 2f*timeOn) {
			// This runs on every frame of the warning window and reassigns the same sprite each
			// time.
			toggleOn(2);
		}
	}
}
