/*
 * Plays a one-frame animated lesson screen. On start it shows frame1 and pops its images and text
 * in one after another with iTween scale, fade and move tweens, with sounds from coroutines timed
 * to the same delays. The first tap on the object asks the gl of the sibling Instruction component
 * to makeLevel, then destroys this lesson object. currentFrame is the only state, and both Start
 * and taps go through advanceIt.
 */
using UnityEngine;
using System.Collections;

public class Lesson4 : MonoBehaviour
{
	public GameObject frame1;
	public GameObject electron1;
	public GameObject electron2;
	public GameObject electron3;
	public GameObject stm;
	public GameObject bigGun;
	public GameObject bottomText1;
	public GameObject bottomText2;
	public GameObject littleGun;
	public GameObject bigGunLine;
	public GameObject tapText;

	/// <summary>
	/// Frames shown so far: 0 before Start, 1 while frame1 is up, and anything above 1 ends the
	/// lesson.
	/// </summary>
	private int currentFrame;

	// Use this for initialization
	void Start ()
	{
		currentFrame = 0;
		advanceIt ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Unity sends this only when the object's collider is clicked or tapped, and each tap advances
	/// one frame.
	/// </summary>
	void OnMouseDown()
	{
		advanceIt ();
	}
	
	/// <summary>
	/// Start takes currentFrame from 0 to 1 and runs frame 1. The first tap takes it to 2, which is
	/// past the single frame, so the level is built and the lesson removed.
	/// </summary>
	void advanceIt()
	{
		currentFrame += 1;
		if (currentFrame > 1)
		{
			gameObject.GetComponent<Instruction>().gl.makeLevel ();
			// Destroy removes the object at the end of the frame and stops its pending coroutines,
			// so sounds playAppear has not yet played are dropped if the player taps early. The
			// return keeps clearFrames from running.
			Destroy (gameObject);
			return;
		}
		clearFrames ();
		if (currentFrame == 1)
		{
			runFrame1();
		}
	}
	
	void clearFrames()
	{
		frame1.SetActive(false);
	}
	
	void onMoveStart()
	{
	}

	void runFrame1()
	{
		frame1.SetActive(true);
		// Each ScaleFrom sets the object to the given small scale, then grows it back to its own
		// scale over 0.1 s once its delay passes. The delays set the order, from stm at 0.5 s to
		// tapText at 4.6 s.
		iTween.ScaleFrom (stm, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.5f, "time", .1f));
		iTween.ScaleFrom (bigGun, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.9f, "time", .1f));
		iTween.ScaleFrom (bigGunLine, iTween.Hash("scale", new Vector3(.1f,.1f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",1.4f, "time", .1f));
		iTween.ScaleFrom (bottomText1, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",2f, "time", .1f));
		iTween.ScaleFrom (bottomText2, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",2.4f, "time", .1f));
		iTween.ScaleFrom (littleGun, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",4.2f, "time", .1f));
		iTween.ScaleFrom (electron1, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",2.8f, "time", .1f));
		iTween.ScaleFrom (electron2, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",3.2f, "time", .1f));
		iTween.ScaleFrom (electron3, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",3.6f, "time", .1f));
		iTween.ScaleFrom (tapText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",4.6f, "time", .1f));
		// These coroutines all start now and each waits its own delay. Most delays match a pop-in
		// above, so a sound plays as that element appears.
		StartCoroutine(playAppear(.5f));
		StartCoroutine(playAppear(.9f));
		StartCoroutine(playAppear(1.4f));
		StartCoroutine(playAppear(2));
		StartCoroutine(playAppear(2.4f));
		StartCoroutine(playAppear(4.2f));
		StartCoroutine(playAppear(2.6f));
		StartCoroutine(playAppear(2.8f));
		StartCoroutine(playAppear(3.2f));
		StartCoroutine(playAppear(3.6f));
		// The electrons slide 20 world units right over 1 s, starting as each pops in. For
		// example, one at x = -5 moves to x = 15 between 2.8 s and 3.8 s.
		iTween.MoveTo(electron1, iTween.Hash("x",electron1.transform.position.x + 20,"easetype", iTween.EaseType.easeInOutSine, "delay",2.8f, "time",1f));
		iTween.MoveTo(electron2, iTween.Hash("x",electron2.transform.position.x + 20,"easetype", iTween.EaseType.easeInOutSine, "delay",3.2f, "time",1f));
		iTween.MoveTo(electron3, iTween.Hash("x",electron3.transform.position.x + 20,"easetype", iTween.EaseType.easeInOutSine, "delay",3.6f, "time",1f));
		// Each fade uses the same object and delay as a ScaleFrom above, tweening alpha from 1
		// back to the object's own alpha.
		iTween.FadeFrom(stm,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.5f,"time",.1f));
		iTween.FadeFrom(bigGun,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.9f,"time",.1f));
		iTween.FadeFrom(bigGunLine,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.4f,"time",.1f));
		iTween.FadeFrom(bottomText1,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
		iTween.FadeFrom(bottomText2,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.4f,"time",.1f));
		iTween.FadeFrom(littleGun,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",4.2f,"time",.1f));
		iTween.FadeFrom(electron1,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.8f,"time",.1f));
		iTween.FadeFrom(electron2,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.2f,"time",.1f));
		iTween.FadeFrom(electron3,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.6f,"time",.1f));
		iTween.FadeFrom(tapText,   iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",4.6f,"time",.1f));
	}

	/// <summary>
	/// Waits delayIs seconds, then calls playPChew on the ac of gl on the sibling Instruction
	/// component.
	/// </summary>
	IEnumerator playPChew (float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}
	
	IEnumerator playAppear (float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
}
