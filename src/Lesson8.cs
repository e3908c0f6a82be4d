/*
 * Runs a two-step tap-through lesson with a spinning molecule that breaks apart, using the same
 * step counter, frame switching and makeLevel hand-off as the other lesson scripts. Start shows
 * step 1, each press on the collider advances, and a press on step 2 finishes. Step 1 hides the
 * two atoms, brings in the molecule and texts, and starts a delayed endless spin. Step 2 cancels
 * that start if it is still pending and re-enables the atoms. It turns the molecule to a fixed
 * angle and, at 1.9 s, swaps the molecule picture for the two atoms flying apart.
 */
using UnityEngine;
using System.Collections;

public class Lesson8 : MonoBehaviour {
	
	public GameObject frame1;
	public GameObject frame2;
	public GameObject moleculesText;
	public GameObject vibrateText;
	public GameObject thisIsText;
	public GameObject heatEnergyText;
	public GameObject spinningMolecule;
	public GameObject moleculeImage;
	public GameObject atom1;
	public GameObject atom2;
	public GameObject tooMuchText;
	public GameObject blowApartText;
	
	public GameObject tapText1;
	public GameObject tapText2;
	
	private int currentFrame;
	
	
	// Use this for initialization
	void Start () {
		currentFrame = 0;
		advanceIt();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown() {
		
		advanceIt();
	}
	
	void advanceIt() {
		
		currentFrame++;
		
		// After step 2, a press gives currentFrame 3, which finishes the lesson; the return stops
		// the frame code for the object being destroyed.
		if(currentFrame > 2) {
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy (gameObject);
			return;
		}
		clearFrames ();
		
		if(currentFrame == 1)
			runFrame1();
		if(currentFrame == 2)
			runFrame2();
	}
	
	void clearFrames() {
		frame1.SetActive(false);
		frame2.SetActive(false);
	}
	
	void onMoveStart(){
	}
	
	void runFrame1() {
		
		frame1.SetActive(true);

		// The atoms stay hidden during step 1 and only appear in step 2, where they replace the
		// molecule picture.
		atom1.SetActive(false);
		atom2.SetActive(false);

		iTween.ScaleFrom(spinningMolecule, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.1f));
		iTween.ScaleFrom(moleculesText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		iTween.ScaleFrom(vibrateText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.ScaleFrom(thisIsText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		iTween.ScaleFrom(heatEnergyText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		iTween.ScaleFrom(tapText1, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 3.0f, "time", 0.1f));
		
		// Started by name so runFrame2 can cancel it with StopCoroutine and the same string; a
		// coroutine stopped by name has to have been started by name.
		StartCoroutine ("doAnimation");
		// Only the five text items after the molecule get a cue, so the molecule itself appears
		// silently.
		StartCoroutine (playAppear (0.7f));
		StartCoroutine (playAppear (1.3f));
		StartCoroutine (playAppear (2.0f));
		StartCoroutine (playAppear (2.4f));
		StartCoroutine (playAppear (3.0f));
		
		iTween.FadeFrom(spinningMolecule, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.1f));
		iTween.FadeFrom(moleculesText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		iTween.FadeFrom(vibrateText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.FadeFrom(thisIsText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		iTween.FadeFrom(heatEnergyText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		iTween.FadeFrom(tapText1, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 3.0f, "time", 0.1f));
		
	}
	
	/// <summary>
	/// Waits 0.5 s so the molecule's 0.1 s entrance has finished, then starts an endless linear
	/// spin: -7200 degrees every 10 s is 20 turns, or 2 turns per second, restarted from the
	/// beginning each loop.
	/// </summary>
	IEnumerator doAnimation(){
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(spinningMolecule, iTween.Hash("z", -7200, "easetype", iTween.EaseType.linear, "delay", 0.0f, "looptype", iTween.LoopType.loop, "time", 10.0f));
		StopCoroutine("doAnimation");
	}

	void runFrame2() {
		
		frame2.SetActive(true);
		// If the player taps within 0.5 s of step 1 starting, this cancels the spin before it
		// begins; it does not affect a tween already running.
		StopCoroutine("doAnimation");

		atom1.SetActive(true);
		atom2.SetActive(true);
		
		iTween.ScaleFrom(tooMuchText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.ScaleFrom(blowApartText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		// Both atoms grow in at 1.9 s, the same moment the molecule picture fades out and the pop
		// call runs, so the atoms take its place.
		iTween.ScaleFrom(atom1, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.ScaleFrom(atom2, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.ScaleFrom(tapText2, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 3.0f, "time", 0.1f));
		
		StartCoroutine (playAppear (0.5f));
		StartCoroutine (playAppear (0.7f));
		StartCoroutine (playAppear (3.0f));

		StartCoroutine (playMoleculePop (1.9f));

		// Linear turn to -2520 degrees over 1.9 s, ending just as the atoms appear.
		iTween.RotateTo(spinningMolecule, iTween.Hash("z", -2520, "easetype", iTween.EaseType.linear, "delay", 0.0f, "time", 1.9f));
		// The targets are the atom's world x and y times 20, so it flies straight away from the
		// world origin; an atom at (0.3, -0.2) moves to (6, -4) in 0.4 s, starting at 1.9 s. An
		// atom sitting at the origin would not move.
		iTween.MoveTo(atom1, iTween.Hash("x", atom1.transform.position.x * 20, "y", atom1.transform.position.y * 20, "easetype", iTween.EaseType.linear, "delay", 1.9f, "time", 0.4f));
		iTween.MoveTo(atom2, iTween.Hash("x", atom2.transform.position.x * 20, "y", atom2.transform.position.y * 20, "easetype", iTween.EaseType.linear, "delay", 1.9f, "time", 0.4f));

		iTween.FadeFrom(tooMuchText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.FadeFrom(blowApartText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		// FadeTo with alpha 0 hides the molecule picture at the break, unlike the FadeFrom
		// entrances used elsewhere.
		iTween.FadeTo(moleculeImage, iTween.Hash("alpha", 0, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.FadeFrom(atom1, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.FadeFrom(atom2, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.FadeFrom(tapText2, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 3.0f, "time", 0.1f));
		
	}
	
	/// <summary>
	/// Waits delayIs seconds, then calls playMoleculeDestroyed through the Instruction component's
	/// gl.ac.
	/// </summary>
	IEnumerator playMoleculePop(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playMoleculeDestroyed();
	}
	
	/// <summary>
	/// Waits delayIs seconds, then calls playAppear the same way; no call is made if the object is
	/// destroyed first.
	/// </summary>
	IEnumerator playAppear(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
	
}
