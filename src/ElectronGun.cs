/*
 * Emits a particle from a fixed grid cell on a repeating timer. setIt fixes the cell, direction,
 * phase and muon chance and caches the GameLoop, and Update fires through GameLoop.fireElectron
 * each time the clock passes totalTime. setIt must run before the first Update, since gl is only
 * set there.
 */
using UnityEngine;

public class ElectronGun : MonoBehaviour {

	public float totalTime = 2f;
	public int spotX;
	public int spotY;
	public int dirX;
	public int dirY;
	public int timeShift;
	public float currentTime;
	public float percentMuon = .5f;
	
	private GameLoop gl;
	
	public void setIt(int atX, int atY, LevelDrawing theLD, int timeS,int extraInfo, float pMuon) {
		spotX = atX; spotY = atY; 
		percentMuon = pMuon;
		gl = theLD.gl;
		dirX = 0; dirY = 0;
		// extraInfo 0 to 3 picks right, up, left or down and turns the sprite to match; any other
		// value leaves the direction (0,0) and the rotation untouched.
		if(extraInfo == 0) { 	dirX = 1; 	this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,90)); }
		else if(extraInfo == 1) { 	dirY = 1; 	this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,180)); }
		else if(extraInfo == 2) { 	dirX = -1; 	this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,270)); }
		else if(extraInfo == 3) { 	dirY = -1; 	this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,0)); }
		timeShift = timeS;
		// The clock starts partway so guns fire out of step: with totalTime 2, timeShift 0 starts
		// at 2 and fires on the first frame, 1 starts at 1.33 and fires about 0.67 s later, and 3
		// starts at 0.
		currentTime = totalTime *(3f-timeShift) / 3f;
	}
	
	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		currentTime += Time.deltaTime;
		if(currentTime > totalTime) {
			currentTime = 0f;
			// Random.value lies in [0,1], so percentMuon 0.5 makes about half the shots muons; 0
			// gives only electrons and 1 gives almost only muons.
			if(Random.value < percentMuon) {
				gl.fireElectron(spotX, spotY, dirX, dirY, true);
			}else {
				gl.fireElectron(spotX, spotY, dirX, dirY, false);
			}
		}
	}
}
