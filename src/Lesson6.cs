/*
 * Plays a one-frame lesson in which two atoms appear, move toward x = 0 and fade out as
 * moleculeDude appears, with text popping in and sounds timed to each step. Start shows frame1.
 * The first tap on the object asks the gl of the sibling Instruction component to makeLevel and
 * destroys this lesson object.
 */
using UnityEngine;
using System.Collections;

public class Lesson6 : MonoBehaviour
{
	public GameObject frame1;
	public GameObject getCloseText;
	public GameObject andYouCanText;
	public GameObject bondText;
	public GameObject atom1;
	public GameObject atom2;
	public GameObject moleculeDude;
	public GameObject tapText;
	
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
	
	void OnMouseDown()
	{
		advanceIt ();
	}
	
	/// <summary>
	/// Start takes currentFrame to 1 and runs the frame. The first tap takes it to 2, which is past
	/// the one frame, so the level is built.
	/// </summary>
	void advanceIt()
	{
		currentFrame += 1;
		if (currentFrame > 1)
		{
			gameObject.GetComponent<Instruction>().gl.makeLevel ();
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
		// Both atoms pulse up from 90% size at 0 s, and the three text lines follow at 0.6, 0.9
		// and 1.2 s.
		iTween.ScaleFrom (atom1, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.0f, "time", .1f));
		iTween.ScaleFrom (atom2, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.0f, "time", .1f));
		
		iTween.ScaleFrom (getCloseText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.6f, "time", .1f));
		iTween.ScaleFrom (andYouCanText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.9f, "time", .1f));
		iTween.ScaleFrom (bondText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",1.2f, "time", .1f));
		iTween.ScaleFrom (moleculeDude, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",2.5f, "time", .1f));
		iTween.ScaleFrom (tapText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",3.1f, "time", .1f));
		
		// The sound delays match the pop-in delays. At 2.5 s the molecule sound plays instead of
		// the appear sound, as moleculeDude appears.
		StartCoroutine(playAppear(0));
		StartCoroutine(playAppear(.6f));
		StartCoroutine(playAppear(.9f));
		StartCoroutine(playAppear(1.2f));
		StartCoroutine(playMoleculePop(2.5f));
		StartCoroutine(playAppear(3.1f));
		
		
		// Each atom's world x is scaled by 0.3 between 1.8 s and 2.5 s, which pulls it toward x =
		// 0. An atom at x = 5 ends at 1.5, and one at -5 ends at -1.5.
		iTween.MoveTo (atom1, iTween.Hash("x",atom1.transform.position.x * .3f,"easetype", iTween.EaseType.easeInOutSine, "delay",1.8f, "time",.7f));
		iTween.MoveTo (atom2, iTween.Hash("x",atom2.transform.position.x * .3f,"easetype", iTween.EaseType.easeInOutSine, "delay",1.8f, "time",.7f));
		
		iTween.FadeFrom(atom1,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",0f,"time",.1f));
		iTween.FadeFrom(atom2,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",0f,"time",.1f));
		
		iTween.FadeFrom(getCloseText,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.6f,"time",.1f));
		iTween.FadeFrom(andYouCanText,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.9f,"time",.1f));
		iTween.FadeFrom(bondText,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.2f,"time",.1f));
		// The atoms start fading to alpha 0 at 2.5 s, when their move ends and moleculeDude scales
		// and fades in.
		iTween.FadeTo(atom1,	iTween.Hash("alpha",0,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.5f,"time",.1f));
		iTween.FadeTo(atom2,	iTween.Hash("alpha",0,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.5f,"time",.1f));
		iTween.FadeFrom(moleculeDude,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.5f,"time",.1f));
		iTween.FadeFrom(tapText,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.1f,"time",.1f));
	}
	
	/// <summary>
	/// Waits delayIs seconds, then calls playMoleculeMade on the ac of gl on the sibling
	/// Instruction component.
	/// </summary>
	IEnumerator playMoleculePop (float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playMoleculeMade();
	}
	
	IEnumerator playAppear (float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
}
