/*
 * Runs a two-frame lesson screen. Start shows frame 1, each click on this object's collider
 * advances one frame, and the click after frame 2 ends the lesson. It does this by calling
 * makeLevel on the gl of the Instruction component, then destroying this object. Both frames share
 * frame1 and switch which children are active. Frame 1 shows one proton with the ring and texts,
 * and frame 2 brings in two more protons and slides them inward. Sounds come from delayed
 * coroutines timed to the reveals.
 */
using UnityEngine;
using System.Collections;

public class Lesson3 : MonoBehaviour {

	public GameObject frame1;
	public GameObject proton1;
	public GameObject proton2;
	public GameObject proton3;
	public GameObject topText1;
	public GameObject bottomText1a;
	public GameObject bottomText1b;	
	public GameObject topText2;
	public GameObject theRing;
	public GameObject tapText;

	/// <summary>
	/// Holds 0 before Start, then 1 or 2 for the frame on screen. Any value above 2 ends the
	/// lesson.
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
	
	void advanceIt(){
		currentFrame++;
		// With two frames the limit is 2. Start shows frame 1, the first click shows frame 2, and
		// the second click reaches 3 and exits.
		if(currentFrame > 2){
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy (gameObject);
			return;
		}
		// Hides the shared container first. Whichever frame is chosen re-enables it and sets its
		// own children.
		clearFrames();
		if (currentFrame == 1)
			runFrame1 ();
		if (currentFrame == 2)
			runFrame2 ();
		
	}
	
	void clearFrames () {
		frame1.SetActive (false);
	}
	
	void onMoveStart() {
	}
	
	void runFrame1(){
		frame1.SetActive (true);
		// Frame 1 keeps only the first proton, and the second top text is hidden. These lines also
		// undo frame 2's states if frame 1 were shown again.
		proton2.SetActive(false);
		proton3.SetActive(false);
		topText2.SetActive(false);
		topText1.SetActive(true);
		bottomText1a.SetActive(true);
		bottomText1b.SetActive(true);
		iTween.ScaleFrom (topText1, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .5f, "time", .1f));
		// The ring starts at 0.9 scale rather than 0.01, so it pops slightly instead of growing
		// from nothing.
		iTween.ScaleFrom (theRing, iTween.Hash ("scale", new Vector3 (.9f, .9f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .5f, "time", .1f));
		iTween.ScaleFrom (bottomText1a, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1f,  "time", .1f));
		iTween.ScaleFrom (bottomText1b, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1f,  "time", .1f));
		iTween.ScaleFrom (tapText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,   "time", .1f));
		// The three appear sounds match the reveal delays: the top text and ring at 0.5 s, the
		// bottom texts at 1 s and the tap text at 1.5 s.
		StartCoroutine(playAppear(.5f));
		StartCoroutine(playAppear(1f));
		StartCoroutine(playAppear(1.5f));
		iTween.FadeFrom (topText1, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", .5f,   "time", .1f));
		iTween.FadeFrom (theRing, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", .5f,   "time", .1f));
		iTween.FadeFrom (bottomText1a, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 1f,   "time", .1f));
		iTween.FadeFrom (bottomText1b, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 1f,   "time", .2f));
		iTween.FadeFrom (tapText, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,   "time", .2f));
		
	}
	
	void runFrame2(){
		frame1.SetActive (true);
		// Frame 2 turns on the two extra protons and swaps the first top text for the second one.
		// The bottom texts are hidden.
		proton2.SetActive(true);
		proton3.SetActive(true);
		topText2.SetActive(true);
		topText1.SetActive(false);
		bottomText1a.SetActive(false);
		bottomText1b.SetActive(false);
		iTween.ScaleFrom (topText2, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .5f,  "time", .1f));
		// The new protons grow from 0.8 scale at 1.3 s, together with the middle appear sound.
		iTween.ScaleFrom (proton2, iTween.Hash ("scale", new Vector3 (.8f, .8f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", .1f));
		iTween.ScaleFrom (proton3, iTween.Hash ("scale", new Vector3 (.8f, .8f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", .1f));
		iTween.ScaleFrom (tapText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,  "time", .1f));
		
		StartCoroutine(playAppear(.5f));
		StartCoroutine(playAppear(1.3f));
		StartCoroutine(playAppear(2.5f));
		// Halves each proton's x and keeps its y, sliding it toward the vertical line through the
		// world origin. For example, x = 4 moves to x = 2. The move starts at 2 s, after the
		// protons have appeared at 1.3 s.
		iTween.MoveTo (proton2, iTween.Hash ("x", proton2.transform.position.x*.5f, "y", proton2.transform.position.y, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f,  "time", .4f));
		iTween.MoveTo (proton3, iTween.Hash ("x", proton3.transform.position.x*.5f, "y", proton3.transform.position.y, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f,  "time", .4f));
		

		// These fades share the ScaleFrom delays, so each element fades and grows in at the same
		// moment.
		iTween.FadeFrom (topText2, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", .5f,  "time", .1f));
		iTween.FadeFrom (proton2, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f,   "time", .1f));
		iTween.FadeFrom (proton3, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f,   "time", .1f));
		iTween.FadeFrom (tapText, iTween.Hash ("alpha", 1, "amount", 0,  "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,   "time", .1f));
		
	}
	
	IEnumerator playPChew(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}
	/// <summary>
	/// Waits delayIs seconds, then plays the appear sound through gl.ac. Destroying the object
	/// stops any pending calls.
	/// </summary>
	IEnumerator playAppear(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
}
