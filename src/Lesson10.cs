/*
 * Runs a three-frame tap-through lesson. Start lays out a row of laser beam objects and shows
 * frame 1, each mouse press moves to the next frame, and the press after frame 3 calls makeLevel
 * on the Instruction component's gl and destroys this object. Each frame activates its container,
 * scales and fades its children in on staggered iTween delays, and calls gl.ac.playAppear at the
 * same delays. The public typeOfState is set by the frames, either at once or after a delay
 * through coroutines, and every spawned beam gets a reference to this component.
 */
using UnityEngine;
using System.Collections;

public class Lesson10 : MonoBehaviour {
	public GameObject frame1, frame2, frame3, lasersLookText, butToTinyText, bluntToolText, thinLaser, thickLaser, weCanFocusText;
	public GameObject plasmonicsText, nanosphereText, laserStuff, tinyAntText, thickLaser2, tapText1, tapText2, tapText3;
	/// <summary>
	/// Starts at 0; advanceIt increments it before use, so frames are numbered 1 to 3 and the value
	/// 4 ends the lesson.
	/// </summary>
	int currentFrame;
	public int typeOfState; //0 — thick, 1 — thin, 2 — weird, 3 — light pattern;
	 
	// Use this for initialization
	void Start () {
		currentFrame = 0;
		// Set before populateTheLaser so the state is already thin when the beams are created and
		// given their reference.
		typeOfState = 1;
		populateTheLaser();
		// Moves currentFrame from 0 to 1, so frame 1 shows without a tap.
		advanceIt ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Unity calls this on a press over this object's collider. Delayed animations are not waited
	/// for, so a quick tap skips ahead mid-frame.
	/// </summary>
	void OnMouseDown()
	{
		advanceIt ();
	}
	
	void advanceIt()
	{
		currentFrame++;
		// For example, a tap on frame 3 makes currentFrame 4. The next level is built first, and
		// the return keeps the frame code from running on an object already marked for
		// destruction.
		if(currentFrame>3)
		{
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy(gameObject);
			return;
		}
		// Hiding all three containers first leaves only the current frame active.
		clearFrames ();
		if(currentFrame==1)
		{
			runFrame1();
		}
		if(currentFrame==2)
		{
			runFrame2();
		}
		if(currentFrame==3)
		{
			runFrame3();
		}
	}
	
	
	
	void clearFrames()
	{
		//Explicitly hide text frames when switching active ones
		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
	}
	
	void onMoveStart()
	{
		
	}

	void runFrame1()
	{
		frame1.SetActive(true);
		typeOfState = 1;
		// ScaleFrom starts each element at the given scale and animates it back to its own scale
		// after its delay in seconds. The matching FadeFrom below uses the same delay, so scale
		// and fade start together.
		iTween.ScaleFrom(thinLaser, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.1f));
		iTween.ScaleFrom(lasersLookText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.ScaleFrom(butToTinyText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));
		iTween.ScaleFrom(bluntToolText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		iTween.ScaleFrom(thickLaser, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		iTween.ScaleFrom(tapText1, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.5f, "time", 0.1f));

		// One playAppear per delayed element above (0.5, 1.8, 2.4, 2.6, 3.5). The thin laser at 0
		// s has none.
		StartCoroutine(playAppear(0.5f));
		StartCoroutine(playAppear(1.8f));
		StartCoroutine(playAppear(2.4f));
		StartCoroutine(playAppear(2.6f));
		StartCoroutine(playAppear(3.5f));

		// At 3s this switches the state to thick (0). That lands after the thick laser fades in at
		// 2.6s and before the tap prompt at 3.5s; it is started by name so that frame 2 can stop it.
		StartCoroutine("changeToFat", 3f);

		iTween.FadeFrom(thinLaser, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.1f));
		iTween.FadeFrom(lasersLookText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.FadeFrom(butToTinyText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));
		iTween.FadeFrom(bluntToolText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		// Fades the thin laser out at 2.6 s, the same moment the thick laser fades in, so the two
		// swap places.
		iTween.FadeTo(thinLaser, iTween.Hash("alpha", 0, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		iTween.FadeFrom(thickLaser, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		iTween.FadeFrom(tapText1, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.5f, "time", 0.1f));

	}	
	
	void runFrame2()
	{
		frame2.SetActive(true);
		// A tap before the 3 s mark would otherwise let changeToFat later overwrite the state 3
		// set here with 0. Stopping it works only because it was started by its string name.
		StopCoroutine("changeToFat");
		typeOfState = 3;
		
		iTween.ScaleFrom(weCanFocusText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.ScaleFrom(plasmonicsText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.1f));
		iTween.ScaleFrom(tapText2, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		
		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(0.8f));
		StartCoroutine(playAppear(2.0f));


		
		iTween.FadeFrom(weCanFocusText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.FadeFrom(plasmonicsText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.1f));
		iTween.FadeFrom(tapText2, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));

	}	
	
	void runFrame3()
	{
		frame3.SetActive(true);
		typeOfState = 2;

		iTween.ScaleFrom(nanosphereText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.ScaleFrom(tinyAntText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.4f, "time", 0.1f));
		iTween.ScaleFrom(laserStuff, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		iTween.ScaleFrom(tapText3, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.0f, "time", 0.1f));

		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(1.4f));
		StartCoroutine(playAppear(2.0f));
		StartCoroutine(playAppear(3.0f));

		StartCoroutine(changeToWeird(1f));

		iTween.FadeFrom(nanosphereText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.FadeFrom(tinyAntText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.4f, "time", 0.1f));
		// The second thick laser fades out at 2.0 s while laserStuff fades in.
		iTween.FadeTo(thickLaser2, iTween.Hash("alpha", 0, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		iTween.FadeFrom(laserStuff, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.0f, "time", 0.1f));
		iTween.FadeFrom(tapText3, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.0f, "time", 0.1f));

	}
	
	/// <summary>
	/// Waits, then looks up Instruction again on each call. If this object is destroyed first,
	/// Unity stops the coroutine with it.
	/// </summary>
	IEnumerator playAppear(float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();	
	}
	
	IEnumerator changeToFat(float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		typeOfState = 0;
	}
	
	IEnumerator changeToWeird(float delayIs)
	{
		yield return new WaitForSeconds(delayIs);
		typeOfState = 2;
	}

	//Generate the laser visuals
	void populateTheLaser()
	{
		// The row width is the aspect ratio times 10, times 1.1. At 1920x1080 that is 17.78 × 1.1
		// ≈ 19.56, giving a gap ≈ 1.03 and beam x positions from −9.78 to about 8.75.
		float laserW = Screen.width * 10f / Screen.height * 1.1f;
		
		//How many?
		int numb = 19;
		
		//Gap between each line
		float gap = laserW / numb;
		
		//Go generate the lines
		for (int i=0; i<numb; i++)
		{
			GameObject newBeam = (GameObject) Instantiate(Resources.Load("BonusUI/LessonLaserBeam"));
			
			LessonLaserBeam theBeam = (LessonLaserBeam) newBeam.GetComponent("LessonLaserBeam");
			// Gives each beam a reference to this lesson.
			theBeam.theL10 = this;

			//Parent the laser beams to Lesson (for Stacking with Tap Icon while showing Lesson)
			newBeam.transform.parent = gameObject.transform;
			// Setting the parent keeps world scale by adjusting local scale. Resetting it to 1
			// makes the beam take the lesson's scale instead.
			newBeam.transform.localScale = new Vector3(1,1,1);
			// A z of −0.1 puts the beams just in front of the lesson in local space.
			newBeam.transform.localPosition = new Vector3( -(laserW/2) + i * gap, 0, -0.1f);
		}
	}


}
