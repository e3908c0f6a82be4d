/*
 * Runs a three-step tap-through slide show on one GameObject. Start sets the step counter to zero
 * and advances once. Each mouse press on the object's collider advances again. advanceIt hides
 * every frame, shows the one for the new step, and calls that step's runFrame method, which
 * schedules staggered grow-and-fade entrances with playAppear calls timed to match. A press on the
 * last step instead calls makeLevel through the Instruction component on the same GameObject and
 * destroys this object, so that component must be present.
 */
using UnityEngine;
using System.Collections;

public class Lesson7 : MonoBehaviour {

	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;
	public GameObject hydrogensText;
	public GameObject hmol;
	public GameObject hmolText;
	public GameObject hion;
	public GameObject hionText;
	public GameObject hionNeg;
	public GameObject hionNegText;
	public GameObject stableText;
	public GameObject veryStableText;
	public GameObject boomText;

	public GameObject tapText1;
	public GameObject tapText2;
	public GameObject tapText3;

	/// <summary>
	/// Step now on screen: 1 to 3 while showing, and 0 only before Start's first advance.
	/// </summary>
	private int currentFrame;

	
	// Use this for initialization
	void Start () {
		currentFrame = 0;
		advanceIt();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Unity calls this when the pointer is pressed over this object's collider, so a tap moves one
	/// step forward even while the current frame's tweens are still running.
	/// </summary>
	void OnMouseDown() {

		advanceIt();
	}

	void advanceIt() {

		currentFrame++;

		// After frame 3, a press makes currentFrame 4, so makeLevel runs and the object is queued
		// for destruction; the return keeps clearFrames and the frame code from running
		// afterwards.
		if(currentFrame > 3) {
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy (gameObject);
			return;
		}
		clearFrames ();

		if(currentFrame == 1)
			runFrame1();
		if(currentFrame == 2)
			runFrame2();
		if(currentFrame == 3)
			runFrame3();
	}

	void clearFrames() {
		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
	}

	void onMoveStart(){
	}

	/// <summary>
	/// Shows frame 1 with only its own tap prompt active, then brings in four objects one after
	/// another at 0.5, 0.7, 1.3 and 2.0 s.
	/// </summary>
	void runFrame1() {

		frame1.SetActive(true);

		tapText1.SetActive(true);
		tapText2.SetActive(false);
		tapText3.SetActive(false);

		// ScaleFrom snaps each object to the given scale and grows it back to its editor scale
		// over 0.1 s after the delay; the picture starts at 0.9 and the texts at 0.01, so the
		// texts pop in from nearly nothing.
		iTween.ScaleFrom(hion, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.ScaleFrom(hionText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		iTween.ScaleFrom(stableText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.ScaleFrom(tapText1, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));

		// One playAppear call per object, each with a delay equal to that object's tween delay, so
		// it lines up with the entrance.
		StartCoroutine (playAppear (0.5f));
		StartCoroutine (playAppear (0.7f));
		StartCoroutine (playAppear (1.3f));
		StartCoroutine (playAppear (2.0f));

		// The fades use the same delays and 0.1 s time as the scales above, so each object fades
		// and grows together.
		iTween.FadeFrom(hion, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.FadeFrom(hionText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		iTween.FadeFrom(stableText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.FadeFrom(tapText1, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		
	}

	/// <summary>
	/// Same pattern as frame 1 with frame 2's objects and prompt, on the same 0.5/0.7/1.3/2.0 s
	/// timing.
	/// </summary>
	void runFrame2() {

		frame2.SetActive(true);

		tapText1.SetActive(false);
		tapText2.SetActive(true);
		tapText3.SetActive(false);

		iTween.ScaleFrom(hmol, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.ScaleFrom(hmolText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		iTween.ScaleFrom(veryStableText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.ScaleFrom(tapText2, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));

		StartCoroutine (playAppear (0.5f));
		StartCoroutine (playAppear (0.7f));
		StartCoroutine (playAppear (1.3f));
		StartCoroutine (playAppear (2.0f));
		
		iTween.FadeFrom(hmol, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.FadeFrom(hmolText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		iTween.FadeFrom(veryStableText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.FadeFrom(tapText2, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		
	}

	/// <summary>
	/// Same pattern again for frame 3, the last step before a press hands over to makeLevel.
	/// </summary>
	void runFrame3() {

		frame3.SetActive(true);

		tapText1.SetActive(false);
		tapText2.SetActive(false);
		tapText3.SetActive(true);

		iTween.ScaleFrom(hionNeg, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.ScaleFrom(hionNegText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		iTween.ScaleFrom(boomText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.ScaleFrom(tapText3, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));

		StartCoroutine (playAppear (0.5f));
		StartCoroutine (playAppear (0.7f));
		StartCoroutine (playAppear (1.3f));
		StartCoroutine (playAppear (2.0f));
		
		iTween.FadeFrom(hionNeg, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.FadeFrom(hionNegText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.1f));
		iTween.FadeFrom(boomText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.FadeFrom(tapText3, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		
	}

	IEnumerator playPChew(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}

	/// <summary>
	/// Waits delayIs seconds, then calls playAppear through the Instruction component's gl.ac; if
	/// the object is destroyed first, Unity stops the coroutine and the call never happens.
	/// </summary>
	IEnumerator playAppear(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}

}
