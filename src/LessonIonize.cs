/*
 * Runs a three-screen tutorial that the player steps through by tapping, then asks the Instruction
 * component's gl to build the level and removes itself. Start and each OnMouseDown call advanceIt,
 * which hides every frame and shows the next one. Each runFrame method pops its labels in one
 * after another with iTween, playing a sound for each. Frame 3 also starts a looping coroutine
 * chain on the atom: two violet bursts, a drop off screen, and a return from above. Each step of
 * that chain checks that frame 3 is still active, so tapping on ends the loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LessonIonize : MonoBehaviour
{
	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;
	/// <summary>
	/// Index of the frame on screen, counting from 1. It is 0 only before Start, and any value
	/// above 3 ends the lesson.
	/// </summary>
	private int currentFrame;
	
	public GameObject f1AddTooMuch;
	public GameObject f1AndYoull;
	public GameObject f1Ionize;
	public GameObject f1Tap;
	
	public GameObject f2WhichMeans;
	public GameObject f2WillFly;
	public GameObject f2Tap;
	
	public GameObject f3TwoBursts;
	public GameObject f3AtomHolder;
	public GameObject f3AndYoullLose;
	public GameObject f3PurpleBurst;
	public GameObject f3NoE;
	public GameObject f3Eat1;
	public GameObject f3Eat2;
	public GameObject f3Tap;
	/// <summary>
	/// Atom position saved by fallOff and read by fallIn. It only holds a real value once fallOff
	/// has run in the current cycle.
	/// </summary>
	private Vector3 whereAtomHolder;
	
	// Use this for initialization
	void Start () 
	{
		// Starting from 0 means the first advanceIt shows frame 1.
		currentFrame = 0;
		advanceIt();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Unity only sends this if the object has a Collider. Each tap moves exactly one frame
	/// forward.
	/// </summary>
	void OnMouseDown()
	{
		advanceIt();
	}
	
	void advanceIt()
	{
		currentFrame++;
		
		// Reached on the fourth advance. Destroying this object also stops every coroutine it
		// started.
		if(currentFrame > 3)
		{
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy(gameObject);
		}
		else
		{
			// Clearing first leaves exactly one frame active. The activeSelf checks in the
			// coroutine chain depend on this to stop the frame 3 loop.
			clearFrames();
			
			if(currentFrame == 1)
			{
				runFrame1();
			}
			
			if(currentFrame == 2)
			{
				runFrame2();
			}
			
			if(currentFrame == 3)
			{
				runFrame3();
			}
		}
	}
	
	void clearFrames()
	{
		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
	}
	
	void runFrame1()
	{
		frame1.SetActive(true);
	
    	// Each label starts at 0.01 x/y scale and grows back to its own scale in 0.1s. Delays step
    	// by 0.3s, so the labels appear one by one with Tap last.
    	iTween.ScaleFrom(f1AddTooMuch,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
    	iTween.ScaleFrom(f1AndYoull,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
    	iTween.ScaleFrom(f1Ionize,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
    	iTween.ScaleFrom(f1Tap,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.2f, "time", 0.1f));
    	
    	// One playAppear per label, using the same delay as that label's tween so the sound
    	// matches its pop. Keep both lists in step when adding a label.
    	StartCoroutine(playAppear(0.3f));
    	StartCoroutine(playAppear(0.6f));
    	StartCoroutine(playAppear(0.9f));
    	StartCoroutine(playAppear(1.2f));
    	
    	iTween.FadeFrom(f1AddTooMuch,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f1AndYoull,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.FadeFrom(f1Ionize,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        iTween.FadeFrom(f1Tap,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.2f, "time", 0.1f));
	}
	
	void runFrame2()
	{
		frame2.SetActive(true);
	
    	iTween.ScaleFrom(f2WhichMeans,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
    	iTween.ScaleFrom(f2WillFly,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
    	iTween.ScaleFrom(f2Tap,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
    	
    	StartCoroutine(playAppear(0.3f));
    	StartCoroutine(playAppear(0.6f));
    	StartCoroutine(playAppear(0.9f));
    	
    	iTween.FadeFrom(f2WhichMeans,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f2WillFly,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.FadeFrom(f2Tap,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
	}
	
	void runFrame3()
	{
		frame3.SetActive(true);
		
		// Starting state for the loop: only Eat1 is visible among the atom pieces.
		f3NoE.SetActive(false);
    	f3Eat1.SetActive(true);
    	f3Eat2.SetActive(false);
    	f3PurpleBurst.SetActive(false);
	
    	iTween.ScaleFrom(f3TwoBursts,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
    	iTween.ScaleFrom(f3AndYoullLose,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
    	// Tap comes in at 1.8s, well after the other two labels.
    	iTween.ScaleFrom(f3Tap,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));
    	
    	StartCoroutine(playAppear(0.3f));
    	StartCoroutine(playAppear(0.6f));
    	StartCoroutine(playAppear(1.8f));
    	
    	iTween.FadeFrom(f3TwoBursts,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f3AndYoullLose,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.FadeFrom(f3Tap,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));
    	
    	// Started by name so StopCoroutine(string) can address it. The string must match the
    	// method name exactly, or nothing runs.
    	StartCoroutine("showExcitedRing1");
	}
	
	/// <summary>
	/// First step of the frame 3 loop: Eat1 is swapped for Eat2 and the burst flashes. Each step
	/// waits, checks frame3, sets the pieces, then starts the next step by name. One full cycle
	/// takes 0.7×4 + 0.5 + 0.5 = 3.8s.
	/// </summary>
	IEnumerator showExcitedRing1()
	{	
		yield return new WaitForSeconds(0.7f);
		
		StopCoroutine("showExcitedRing1");
		
		// If the player has moved on, the chain simply ends here.
		if(frame3.activeSelf)
		{
			f3NoE.SetActive(false);
    		f3Eat1.SetActive(false);
    		f3Eat2.SetActive(true);
    		f3PurpleBurst.SetActive(true);
    		
    		// The sound only plays when gl is set.
    		if(gameObject.GetComponent<Instruction>().gl != null)
    		{
    			gameObject.GetComponent<Instruction>().gl.ac.playViolet();	
    		}
    		
    		StartCoroutine("endExcitedRing1");
		}
	}
	
	IEnumerator endExcitedRing1()
	{	
		yield return new WaitForSeconds(0.7f);
		
		StopCoroutine("endExcitedRing1");
		
		if(frame3.activeSelf)
		{
			f3NoE.SetActive(false);
    		f3Eat1.SetActive(false);
    		f3Eat2.SetActive(true);
    		f3PurpleBurst.SetActive(false);
    		
    		StartCoroutine("showExcitedRing2");
		}
	}
	
	IEnumerator showExcitedRing2()
	{	
		yield return new WaitForSeconds(0.7f);
		
		StopCoroutine("showExcitedRing2");
		
		if(frame3.activeSelf)
		{
			// Second burst: NoE now replaces Eat2.
			f3NoE.SetActive(true);
    		f3Eat1.SetActive(false);
    		f3Eat2.SetActive(false);
    		f3PurpleBurst.SetActive(true);
    		
    		if(gameObject.GetComponent<Instruction>().gl != null)
    		{
    			gameObject.GetComponent<Instruction>().gl.ac.playViolet();	
    		}
    		
    		StartCoroutine("endExcitedRing2");
		}
	}
	
	IEnumerator endExcitedRing2()
	{	
		yield return new WaitForSeconds(0.7f);
		
		StopCoroutine("endExcitedRing2");
		
		if(frame3.activeSelf)
		{
			f3NoE.SetActive(true);
    		f3Eat1.SetActive(false);
    		f3Eat2.SetActive(false);
    		f3PurpleBurst.SetActive(false);
    		
    		StartCoroutine("fallOff");
		}
	}
	
	IEnumerator fallOff()
	{	
		yield return new WaitForSeconds(0.5f);
		
		StopCoroutine("fallOff");
		
		if(frame3.activeSelf)
		{
			// The position must be saved before the move so that fallIn can bring the atom back.
			whereAtomHolder = f3AtomHolder.transform.position;
			// Drops the atom to y = -7 over 0.5s, speeding up as it falls.
			iTween.MoveTo(f3AtomHolder, iTween.Hash("y", -7, "easetype", iTween.EaseType.easeInExpo, "delay", 0.0f, "time", 0.5f));
			f3NoE.SetActive(true);
    		f3Eat1.SetActive(false);
    		f3Eat2.SetActive(false);
    		f3PurpleBurst.SetActive(false);
    		
    		StartCoroutine("fallIn");
		}
	}
	
	IEnumerator fallIn()
	{	
		yield return new WaitForSeconds(0.5f);
		
		StopCoroutine("fallOff");
		
		if(frame3.activeSelf)
		{
			// The atom jumps to y = 7 at its old x and z, then eases down to the saved y. For
			// example, a saved y of 0.5 means a fall from 7 to 0.5 in 0.5s.
			f3AtomHolder.transform.position = new Vector3(whereAtomHolder.x,7f,whereAtomHolder.z);
			iTween.MoveTo(f3AtomHolder, iTween.Hash("y", whereAtomHolder.y, "easetype", iTween.EaseType.easeInExpo, "delay", 0.0f, "time", 0.5f));
			f3NoE.SetActive(false);
    		f3Eat1.SetActive(true);
    		f3Eat2.SetActive(false);
    		f3PurpleBurst.SetActive(false);
    		
    		// Restarts the cycle with Eat1 showing again.
    		StartCoroutine("showExcitedRing1");
		}
	}
	
	/// <summary>
	/// Waits delayIs seconds, then plays through gl.ac if gl is set.
	/// </summary>
	IEnumerator playPChew(float delayIs)
	{
		yield return new WaitForSeconds(delayIs);	
		
		if(gameObject.GetComponent<Instruction>().gl != null)
    	{
    		gameObject.GetComponent<Instruction>().gl.ac.playPChew();	
    	}	
	}
	
	/// <summary>
	/// Delayed appear sound used by the runFrame methods. Nothing plays when gl is null.
	/// </summary>
	IEnumerator playAppear(float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		
		if(gameObject.GetComponent<Instruction>().gl != null)
    	{
    		gameObject.GetComponent<Instruction>().gl.ac.playAppear();	
    	}	
	}
}
