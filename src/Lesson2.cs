/*
 * Runs a one-frame lesson screen. Start shows frame 1, and the first click on this object's
 * collider ends the lesson by calling makeLevel on the gl of the Instruction component on the same
 * object, then destroying this object. Frame 1 stages its elements with delayed iTween scale and
 * fade reveals, an endless shake on five protons and an outward move. Coroutines play sounds at
 * the same delays as the reveals.
 */
using UnityEngine;
using System.Collections;

public class Lesson2 : MonoBehaviour {

	public GameObject frame1;
	public GameObject proton1;
	public GameObject proton2;
	public GameObject proton3;
	public GameObject proton4;
	public GameObject proton5;
	public GameObject lessonText;
	public GameObject jokeText;
	public GameObject eForceYay;
	public GameObject tapText;

	/// <summary>
	/// Counts calls to advanceIt: 0 before Start, 1 while frame 1 shows, and any value above 1 ends
	/// the lesson.
	/// </summary>
	int currentFrame;

	void Start () {
	
		currentFrame = 0;
		advanceIt ();
	}
	
	void Update () {
	
	}


	void OnMouseDown(){
		advanceIt ();
	}

	/// <summary>
	/// The counter goes up before it is checked. Start's call makes it 1 and shows frame 1, and the
	/// first click makes it 2, which takes the exit branch.
	/// </summary>
	void advanceIt(){
		currentFrame++;
		if(currentFrame > 1){
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			// Destroy only takes effect after the current frame, so the return keeps the frame
			// logic below from running on an object that is already leaving.
			Destroy (gameObject);
			return;
		}
		// Hides frame1 first, so the frame chosen below starts from a hidden state before turning
		// it back on.
		clearFrames();
		if (currentFrame == 1)
			runFrame1 ();

	}

	void clearFrames () {
		frame1.SetActive (false);
	}

	void onMoveStart() {
	}


	void runFrame1(){
		frame1.SetActive (true);
		// Each element grows from 0.01 scale to its set size. The delays stagger the reveal: the
		// lesson text at 0.5 s, eForceYay at 1.5 s, then the joke and tap texts together at 2.5 s.
		iTween.ScaleFrom (lessonText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .5f, "time", .1f));
		iTween.ScaleFrom (tapText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,  "time", .1f));
		iTween.ScaleFrom (jokeText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,  "time", .1f));
		iTween.ScaleFrom (eForceYay, iTween.Hash ("scale", new Vector3 (.1f, .1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,  "time", .2f));
		// The sound delays match the reveals: the chew sound at 1.5 s with eForceYay and the
		// proton move, and the appear sounds at 0.5 s and 2.5 s.
		StartCoroutine(playPChew(1.5f));
		StartCoroutine(playAppear(.5f));
		StartCoroutine(playAppear(2.5f));
		
		// The shake loops with no end and no delay, so the protons jitter from the moment frame 1
		// shows until the object is destroyed.
		iTween.ShakeScale (proton1, iTween.Hash ("x", .2f, "y", .2f, "looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", .1f));
		iTween.ShakeScale (proton2, iTween.Hash ("x", .2f, "y", .2f, "looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", .1f));
		iTween.ShakeScale (proton3, iTween.Hash ("x", .2f, "y", .2f, "looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", .1f));
		iTween.ShakeScale (proton4, iTween.Hash ("x", .2f, "y", .2f, "looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", .1f));
		iTween.ShakeScale (proton5, iTween.Hash ("x", .2f, "y", .2f, "looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", .1f));
		// The target is the current position times 15, which pushes each proton outward along its
		// line from the world origin. For example, (0.2, -0.1) goes to (3, -1.5).
		iTween.MoveTo (proton1, iTween.Hash ("x", proton1.transform.position.x*15, "y", proton1.transform.position.y*15, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", .6f));
		iTween.MoveTo (proton2, iTween.Hash ("x", proton2.transform.position.x*15, "y", proton2.transform.position.y*15, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,  "time", .6f));
		iTween.MoveTo (proton3, iTween.Hash ("x", proton3.transform.position.x*15, "y", proton3.transform.position.y*15, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,  "time", .6f));
		iTween.MoveTo (proton4, iTween.Hash ("x", proton4.transform.position.x*15, "y", proton4.transform.position.y*15, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,  "time", .6f));
		iTween.MoveTo (proton5, iTween.Hash ("x", proton5.transform.position.x*15, "y", proton5.transform.position.y*15, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,  "time", .6f));
		
		// These fades use the same delays as the ScaleFrom calls above, so each element's fade and
		// growth start together.
		iTween.FadeFrom (lessonText, iTween.Hash ("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .5f,  "time", .1f));
		iTween.FadeFrom (tapText, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,   "time", .1f));
		iTween.FadeFrom (jokeText, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,   "time", .1f));
		iTween.FadeFrom (eForceYay, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,  "time", .2f));

	}

	/// <summary>
	/// Waits delayIs seconds, then plays the chew sound through gl.ac. If the object is destroyed
	/// first, Unity stops the coroutine and no sound plays.
	/// </summary>
	IEnumerator playPChew(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}
	/// <summary>
	/// Same as playPChew, but for the appear sound. One coroutine runs per scheduled sound.
	/// </summary>
	IEnumerator playAppear(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
}
