/*
 * Runs a four-frame animated lesson. Start shows frame1, and each tap on the object hides all
 * frames and shows the next one, popping its elements in with delayed iTween scale, fade and move
 * tweens. After frame 4, the next tap asks the gl of the sibling Instruction component to
 * makeLevel and destroys this lesson object. currentFrame is the only state, and every change of
 * frame goes through advanceIt.
 */
using UnityEngine;
using System.Collections;

public class Lesson5 : MonoBehaviour
{
	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;
	public GameObject frame4;
	public GameObject top1;
	public GameObject top2;
	public GameObject bottom1;
	public GameObject bottom2;
	public GameObject theECanText;
	public GameObject inVariousText;
	public GameObject totalHHolder;
	public GameObject h1Small;
	public GameObject h2Small;
	public GameObject h3Small;
	public GameObject whereDoWe;
	public GameObject theText;
	public GameObject theEnergy;
	public GameObject textHolder;
	public GameObject laserText;
	public GameObject violetLaser;
	public GameObject orangeLaser;
	public GameObject redLaser;
	public GameObject h1next;
	public GameObject h2next;
	public GameObject h3next;
	public GameObject h4next;
	public GameObject tapText1;
	public GameObject tapText2;
	public GameObject tapText3;
	
	/// <summary>
	/// Values 1 to 4 name the frame on screen, and 5 means the lesson is over.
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
	
	void OnMouseDown()
	{
		advanceIt ();
	}
	
	/// <summary>
	/// Start gives 1 and frame 1, and taps give 2, 3 and 4 with their frames. The fourth tap gives
	/// 5, which is past the last frame, so the level is built instead.
	/// </summary>
	void advanceIt()
	{
		currentFrame += 1;
		if (currentFrame > 4)
		{
			// Destroy takes effect at the end of the frame. The return keeps any frame from being
			// shown on the object being removed.
			gameObject.GetComponent<Instruction>().gl.makeLevel ();
			Destroy (gameObject);
			return;
		}
		// Hiding all four frames first leaves only the frame chosen below active.
		clearFrames ();
		if (currentFrame == 1)
		{
			runFrame1();
		}
		if (currentFrame == 2)
		{
			runFrame2();
		}
		if (currentFrame == 3)
		{
			runFrame3();
		}
		if (currentFrame == 4)
		{ 
			runFrame4();
		}
	}
	
	void clearFrames()
	{
		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
		frame4.SetActive(false);
	}
	
	void onMoveStart()
	{
	}
	
	void runFrame1()
	{
		frame1.SetActive(true);
		// top1 and top2 pop in at 0.3 s and 0.7 s, and tapText1 follows at 1 s. Each ScaleFrom
		// grows from a near-zero scale to the object's own scale over 0.1 s.
		iTween.ScaleFrom (top1, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.3f, "time", .1f));
		iTween.ScaleFrom (top2, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.7f, "time", .1f));
		iTween.ScaleFrom (tapText1, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",1f, "time", .1f));

		// Each fade tweens alpha from 1 back to the object's own alpha, using the same delay as
		// its pop-in.
		iTween.FadeFrom(top1,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.3f,"time",.1f));
		iTween.FadeFrom(top2,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.1f));
		iTween.FadeFrom(tapText1,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1f,"time",.1f));
	}

	void runFrame2()
	{
		frame2.SetActive(true);
		iTween.ScaleFrom (theECanText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",0f, "time", .1f));
		iTween.ScaleFrom (inVariousText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.5f, "time", .1f));
		// h2Small and h3Small start at 90% size, so they pulse slightly rather than growing from
		// nothing.
		iTween.ScaleFrom (h2Small, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.7f, "time", .1f));
		iTween.ScaleFrom (h3Small, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.9f, "time", .1f));
		// tapText1 is tweened again in this frame and appears at 3 s, well after the frame's other
		// elements.
		iTween.ScaleFrom (tapText1, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",3f, "time", .1f));
		
		// Slides totalHHolder to world x = 0 over 0.2 s as the frame opens. For example, from x =
		// 4 it travels 4 units left.
		iTween.MoveTo (totalHHolder, iTween.Hash("x",0,"easetype", iTween.EaseType.easeInOutSine, "delay",0f, "time",.2f));
		
		iTween.FadeFrom(theECanText,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",0f,"time",.1f));
		iTween.FadeFrom(inVariousText,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.5f,"time",.1f));
		iTween.FadeFrom(h2Small,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.1f));
		iTween.FadeFrom(h3Small,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.9f,"time",.1f));
		iTween.FadeFrom(tapText1,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3f,"time",.1f));
	}

	void runFrame3()
	{
		frame3.SetActive(true);
		// The text pops in between 0 s and 0.6 s, then laserText appears at 1.5 s and tapText2 at
		// 2 s.
		iTween.ScaleFrom (whereDoWe, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",0f, "time", .1f));
		iTween.ScaleFrom (theText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.3, "time", .1f));
		iTween.ScaleFrom (theEnergy, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.6f, "time", .1f));
		iTween.ScaleFrom (laserText, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",1.5f, "time", .1f));
		iTween.ScaleFrom (tapText2, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",2f, "time", .1f));
		
		iTween.FadeFrom(whereDoWe,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",0f,"time",.1f));
		iTween.FadeFrom(theText,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.3f,"time",.1f));
		iTween.FadeFrom(theEnergy,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.6f,"time",.1f));
		// textHolder fades to alpha 0 starting at 1.45 s, 0.05 s before laserText begins to appear
		// at 1.5 s.
		iTween.FadeTo(textHolder,	iTween.Hash("alpha",0,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.45f,"time",.1f));
		iTween.FadeFrom(laserText,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.5f,"time",.1f));
		iTween.FadeFrom(tapText2,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
	}

	void runFrame4()
	{
		frame4.SetActive(true);
		// Staged sequence: h1next appears at 0.1 s, then at 0.7, 1.3 and 2 s a laser and the next
		// h object appear together. For example, violetLaser and h2next both appear at 0.7 s.
		iTween.ScaleFrom (h1next, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.1f, "time", .1f));
		iTween.ScaleFrom (violetLaser, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.7f, "time", .1f));
		iTween.ScaleFrom (h2next, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",.7f, "time", .1f));
		iTween.ScaleFrom (orangeLaser, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",1.3f, "time", .1f));
		iTween.ScaleFrom (h3next, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",1.3f, "time", .1f));
		iTween.ScaleFrom (redLaser, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",2f, "time", .1f));
		iTween.ScaleFrom (h4next, iTween.Hash("scale", new Vector3(.9f,.9f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",2f, "time", .1f));
		iTween.ScaleFrom (tapText3, iTween.Hash("scale", new Vector3(.01f,.01f,1),"amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay",3f, "time", .1f));
		
		iTween.FadeFrom(h1next,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.1f,"time",.1f));
		iTween.FadeFrom(violetLaser,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.1f));
		// Each FadeTo to alpha 0 starts as the next h object appears. So h1next, h2next and h3next
		// fade out in turn, and after 2 s h4next is the only one of them not faded.
		iTween.FadeTo(h1next,	iTween.Hash("alpha",0,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.1f));
		iTween.FadeFrom(h2next,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.1f));
		iTween.FadeFrom(orangeLaser,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.3f,"time",.1f));
		iTween.FadeTo(h2next,	iTween.Hash("alpha",0,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.3f,"time",.1f));
		iTween.FadeFrom(h3next,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.3f,"time",.1f));
		iTween.FadeFrom(redLaser,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
		iTween.FadeTo(h3next,	iTween.Hash("alpha",0,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
		iTween.FadeFrom(h4next,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
		iTween.FadeFrom(tapText3,	iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3f,"time",.1f));
	}
	
	/// <summary>
	/// Waits delayIs seconds, then calls playPChew on the ac of gl on the sibling Instruction
	/// component. A pending wait stops if this object is destroyed first.
	/// </summary>
	IEnumerator playPChew (float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}
	
	/// <summary>
	/// Same wait, then calls playAppear on the same ac.
	/// </summary>
	IEnumerator playAppear (float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
}
