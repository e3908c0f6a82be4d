/*
 * Runs a three-screen tutorial that the player taps through, then asks the Instruction component's
 * gl to build the level and removes itself. advanceIt, called from Start and every tap, hides all
 * frames and shows the next one. Labels pop in on staggered iTween delays, each with a matching
 * sound. Frame 2 loops an orange flash, and frame 3 loops a burst that swaps Eat2 for Eat3,
 * followed by a drop and return of the atom. Both loops are chains of coroutines started by name,
 * and each ends once its frame is no longer active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LessonOrange : MonoBehaviour
{
	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;
	/// <summary>
	/// Index of the frame on screen, counting from 1. It is 0 only before Start, and any value
	/// above 3 ends the lesson.
	/// </summary>
	private int currentFrame;
	
	public GameObject f1Orange;
	public GameObject f1LightIs;
	public GameObject f1WeakerThan;
	public GameObject f1Violet;
	public GameObject f1Tap;
	
	public GameObject f2ItCant;
	public GameObject f2UpTo;
	public GameObject f2OrangeBurst;
	public GameObject f2Tap;
	
	public GameObject f3ButItCan;
	public GameObject f3FromThe;
	public GameObject f3OrangeBurst;
	public GameObject f3Eat2;
	public GameObject f3Eat3;
	public GameObject f3Tap;
	public GameObject f3AtomHolder;
	/// <summary>
	/// Atom position saved by fallOff and used by fallIn to return the atom to the same height.
	/// </summary>
	private Vector3 whereAtomHolder;
	
	// Use this for initialization
	void Start () 
	{
		currentFrame = 0;
		// Advancing from 0 shows frame 1.
		advanceIt();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Unity only calls this when the object has a Collider. Each tap moves exactly one frame
	/// forward.
	/// </summary>
	void OnMouseDown()
	{
		advanceIt();
	}
	
	void advanceIt()
	{
		currentFrame++;
		
		// Fourth advance. Destroying the object also ends every coroutine it started.
		if(currentFrame > 3)
		{
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy(gameObject);
		}
		else
		{
			// Only one frame is left active. The flash loops stop because they check activeSelf.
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
	
    	// Labels grow from 0.01 x/y scale in 0.1s, each 0.3s after the previous one, with Tap last
    	// at 1.5s.
    	iTween.ScaleFrom(f1Orange,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
    	iTween.ScaleFrom(f1LightIs,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
    	iTween.ScaleFrom(f1WeakerThan,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
    	iTween.ScaleFrom(f1Violet,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.2f, "time", 0.1f));
		iTween.ScaleFrom(f1Tap,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.1f));	

    	// Sound delays match the tween delays above one for one, so each label's sound lines up
    	// with it.
    	StartCoroutine(playAppear(0.3f));
    	StartCoroutine(playAppear(0.6f));
    	StartCoroutine(playAppear(0.9f));
    	StartCoroutine(playAppear(1.2f));
    	StartCoroutine(playAppear(1.5f));

    	iTween.FadeFrom(f1Orange,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f1LightIs,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.FadeFrom(f1WeakerThan,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        iTween.FadeFrom(f1Violet,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.2f, "time", 0.1f));
    	iTween.FadeFrom(f1Tap,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.1f));
	}
	
	void runFrame2()
	{
		frame2.SetActive(true);
		
		// The burst starts hidden and is only shown by flashOrange2.
		f2OrangeBurst.SetActive(false);
	
    	iTween.ScaleFrom(f2ItCant,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
    	iTween.ScaleFrom(f2UpTo,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
    	iTween.ScaleFrom(f2Tap,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
    	
    	StartCoroutine(playAppear(0.3f));
    	StartCoroutine(playAppear(0.6f));
    	StartCoroutine(playAppear(0.9f));
    	
    	iTween.FadeFrom(f2ItCant,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f2UpTo,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.FadeFrom(f2Tap,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
    	
    	// Started by name so it can be stopped by name. The string must match the method exactly.
    	StartCoroutine("flashOrange2");
	}
	
	/// <summary>
	/// Loop for frame 2: the burst is hidden for 0.5s, then shown for 1.0s, a 1.5s cycle
	/// alternating with offOrange2.
	/// </summary>
	IEnumerator flashOrange2()
	{	
		yield return new WaitForSeconds(0.5f);
		
		StopCoroutine("flashOrange2");
		
		// Once the player taps to frame 3, frame2 is inactive and the loop ends here.
		if(frame2.activeSelf)
		{
			f2OrangeBurst.SetActive(true);
    		
    		if(gameObject.GetComponent<Instruction>().gl != null)
    		{
    			gameObject.GetComponent<Instruction>().gl.ac.playOrange();	
    		}
    		
    		StartCoroutine("offOrange2");
		}
	}
	
	IEnumerator offOrange2()
	{	
		yield return new WaitForSeconds(1.0f);
		
		StopCoroutine("offOrange2");
		
		if(frame2.activeSelf)
		{
			f2OrangeBurst.SetActive(false);
    		
    		StartCoroutine("flashOrange2");
		}
	}
	
	void runFrame3()
	{
		frame3.SetActive(true);
		
		// Starting state: Eat2 is visible, and Eat3 and the burst are hidden.
		f3Eat2.SetActive(true);
    	f3Eat3.SetActive(false);
    	f3OrangeBurst.SetActive(false);
	
    	iTween.ScaleFrom(f3ButItCan,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
    	// This label uses a 0.9s delay, so there is a 0.6s gap after the first one instead of
    	// 0.3s.
    	iTween.ScaleFrom(f3FromThe,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
    	iTween.ScaleFrom(f3Tap,iTween.Hash("scale",new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));
    	
    	StartCoroutine(playAppear(0.3f));
    	StartCoroutine(playAppear(0.9f));
    	StartCoroutine(playAppear(1.8f));
    	
    	iTween.FadeFrom(f3ButItCan,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f3FromThe,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        iTween.FadeFrom(f3Tap,iTween.Hash("alpha",1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));
    	
    	StartCoroutine("goToThree");
	}
	
	/// <summary>
	/// Frame 3 loop: goToThree shows Eat3 with a burst, endThree hides the burst, then fallOff and
	/// fallIn drop the atom and bring it back. A cycle takes 1.5 + 1.5 + 0.5 + 0.5 = 4.0s.
	/// </summary>
	IEnumerator goToThree()
	{	
		yield return new WaitForSeconds(1.5f);
		
		StopCoroutine("goToThree");
		
		if(frame3.activeSelf)
		{
			f3Eat2.SetActive(false);
    		f3Eat3.SetActive(true);
    		f3OrangeBurst.SetActive(true);
    		
    		// The orange sound only plays when gl is set.
    		if(gameObject.GetComponent<Instruction>().gl != null)
    		{
    			gameObject.GetComponent<Instruction>().gl.ac.playOrange();	
    		}
    		
    		StartCoroutine("endThree");
		}
	}
	
	IEnumerator endThree()
	{	
		yield return new WaitForSeconds(1.5f);
		
		StopCoroutine("endThree");
		
		if(frame3.activeSelf)
		{
			f3Eat2.SetActive(false);
    		f3Eat3.SetActive(true);
    		f3OrangeBurst.SetActive(false);
    		
    		StartCoroutine("fallOff");
		}
	}
	
	IEnumerator fallOff()
	{	
		yield return new WaitForSeconds(0.5f);
		
		StopCoroutine("fallOff");
		
		if(frame3.activeSelf)
		{
			// Saved before moving, so fallIn can return the atom to the same height.
			whereAtomHolder = f3AtomHolder.transform.position;
			// Eases the atom down to y = -7 over 0.5s.
			iTween.MoveTo(f3AtomHolder, iTween.Hash("y", -7, "easetype", iTween.EaseType.easeInExpo, "delay", 0.0f, "time", 0.5f));
			f3Eat2.SetActive(false);
    		f3Eat3.SetActive(true);
    		f3OrangeBurst.SetActive(false);
    		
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
			// example, a saved y of 1 means a fall from 7 to 1 in 0.5s.
			f3AtomHolder.transform.position = new Vector3(whereAtomHolder.x,7f,whereAtomHolder.z);
			iTween.MoveTo(f3AtomHolder, iTween.Hash("y", whereAtomHolder.y, "easetype", iTween.EaseType.easeInExpo, "delay", 0.0f, "time", 0.5f));
			// Resets to Eat2 so that goToThree can show the change again.
			f3Eat2.SetActive(true);
    		f3Eat3.SetActive(false);
    		f3OrangeBurst.SetActive(false);
    		
    		StartCoroutine("goToThree");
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
	/// Delayed appear sound for the runFrame methods. Nothing plays when gl is null.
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
