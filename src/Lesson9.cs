/*
 * Runs a two-step tap-through lesson with the same step counter, frame switching and makeLevel
 * hand-off as the other lesson scripts. Step 1 brings in three text lines, then two pictures, then
 * its prompt. Step 2 brings in two pictures together, followed by two text lines and its prompt.
 * Each object grows and fades in while a playAppear call timed to its delay runs. A press on step
 * 2 calls makeLevel through the Instruction component and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class Lesson9 : MonoBehaviour {
	
	public GameObject frame1;
	public GameObject frame2;
	public GameObject muonText;
	public GameObject areLikeText;
	public GameObject heavyElectronsText;
	public GameObject muon1;
	public GameObject electron1;
	public GameObject muonsStick;
	public GameObject toANuc;
	public GameObject hydroE;
	public GameObject hydroM;
	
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
		
		// Only two steps here: a third press sets currentFrame to 3 and ends the lesson.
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
		
		// Text lines enter every 0.3 s starting at 0.3 s, then the two pictures at 1.3 and 1.9 s
		// from 0.9 scale, then the prompt at 2.1 s.
		iTween.ScaleFrom(muonText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.ScaleFrom(areLikeText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
		iTween.ScaleFrom(heavyElectronsText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
		iTween.ScaleFrom(electron1, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.ScaleFrom(muon1, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.ScaleFrom(tapText1, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.1f, "time", 0.1f));
		
		// Six calls, one per object, with delays matching the tweens above.
		StartCoroutine (playAppear (0.3f));
		StartCoroutine (playAppear (0.6f));
		StartCoroutine (playAppear (0.9f));
		StartCoroutine (playAppear (1.3f));
		StartCoroutine (playAppear (1.9f));
		StartCoroutine (playAppear (2.1f));
		
		iTween.FadeFrom(muonText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.FadeFrom(areLikeText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
		iTween.FadeFrom(heavyElectronsText, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
		iTween.FadeFrom(electron1, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.FadeFrom(muon1, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.FadeFrom(tapText1, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.1f, "time", 0.1f));
		
	}
	
	void runFrame2() {
		
		frame2.SetActive(true);
		
		// Both pictures share the 0.3 s delay, so they enter side by side.
		iTween.ScaleFrom(hydroE, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.ScaleFrom(hydroM, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.ScaleFrom(muonsStick, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.0f, "time", 0.1f));
		iTween.ScaleFrom(toANuc, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.ScaleFrom(tapText2, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1.0f), "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		
		// Two calls at 0.3 s, one for each picture, so playAppear runs twice at the same moment.
		StartCoroutine (playAppear (0.3f));
		StartCoroutine (playAppear (0.3f));
		StartCoroutine (playAppear (1.0f));
		StartCoroutine (playAppear (1.3f));
		StartCoroutine (playAppear (2.0f));
		
		iTween.FadeFrom(hydroE, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.FadeFrom(hydroM, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.FadeFrom(muonsStick, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.0f, "time", 0.1f));
		iTween.FadeFrom(toANuc, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.1f));
		iTween.FadeFrom(tapText2, iTween.Hash("alpha", 1, "amount", 0, "easetype",  iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		
	}
	
	
	
	/// <summary>
	/// Waits delayIs seconds, then calls playPChew through the Instruction component's gl.ac.
	/// </summary>
	IEnumerator playPChew(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}
	
	/// <summary>
	/// Waits delayIs seconds, then calls playAppear the same way; the call is lost if this object
	/// is destroyed first, because Unity stops its coroutines then.
	/// </summary>
	IEnumerator playAppear(float delayIs){
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
	
}
