/*
 * Runs a three-screen tutorial that reveals text pieces with staggered pop-in animations and
 * sounds, moving on one screen per click and then handing off to the level. Start shows the first
 * screen, and each OnMouseDown calls advanceIt, which hides all screens and runs the one matching
 * currentFrame. The second screen cycles three ring images through a chain of coroutines, one
 * every half second. The third loops a laser, excited-ring and drop-and-return sequence. Sounds
 * and the final makeLevel go through the gl of the Instruction component on the same object, so
 * that component must be present.
 */
using UnityEngine;
using System.Collections;

public class LessonViolet : MonoBehaviour {

	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;
	/// <summary>
	/// Counts the screens shown so far: 0 before Start, then 1 to 3 while a screen is up. advanceIt
	/// raises it before acting, so the value names the screen now displayed.
	/// </summary>
	int currentFrame = 0;

	//frame 1
	public GameObject f1Lasers;
	public GameObject f1Add;
	public GameObject f1Energy;
	public GameObject f1ToTheElectrons;
	public GameObject f1Tap;

	// frame 2 stuff
	public GameObject f2TheMoreEnergy;
	public GameObject f2TheFurtherOut;
	public GameObject f2InnerMost;
	public GameObject f2SecondRing;
	public GameObject f2ThirdRing;
	public GameObject f2Tap;

	//frame 3 stuff
	public GameObject f3Violet;
	public GameObject f3AtomHolder;
	public GameObject f3LaserLightLifts;
	public GameObject f3AnElectronFrom;
	public GameObject f3ToTheSecondRing;
	public GameObject f3LightImg;
	public GameObject f3Ring1Img;
    public GameObject f3Ring2Img;
    public GameObject f3Tap;
	/// <summary>
	/// Position of f3AtomHolder, saved by fallOff just before the holder drops and used by fallIn
	/// to bring it back; it is rewritten on every loop of the third screen.
	/// </summary>
	public Vector3 whereAtomHolder;

	// Use this for initialization
	void Start () {
		// Resetting to 0 means the advanceIt call below raises it to 1 and shows the first screen.
		currentFrame = 0;
		advanceIt ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Unity calls this when the pointer is pressed over this object's collider, so one click moves
	/// the lesson on by exactly one screen.
	/// </summary>
	void OnMouseDown() {
		advanceIt ();
	}

	void advanceIt() {
		currentFrame++;
		// After the third screen, the next click builds the level and destroys this object. That
		// also ends every coroutine it started, including the looping ring and laser chains.
		if (currentFrame > 3) {
			gameObject.GetComponent<Instruction>().gl.makeLevel ();

			Destroy(gameObject);
		}
		else {
			// All three screens are hidden first, so only the one chosen below is active.
			clearFrames();
			if (currentFrame == 1) {
				runFrame1();
			}
			if (currentFrame == 2) {
				runFrame2 ();
			}
			if (currentFrame == 3) {
				runFrame3 ();
			}
		}
	}

	void clearFrames() {
		frame1.SetActive (false);
		frame2.SetActive (false);
		frame3.SetActive (false);
	}

    void runFrame1() {
        frame1.SetActive(true);
        // Each text piece grows from 1% size over 0.1s. Delays step by 0.3s (0.3, 0.6, 0.9, 1.2,
        // 1.5), so the pieces appear one after another and the tap prompt comes last.
        iTween.ScaleFrom(f1Lasers, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.ScaleFrom(f1Add, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.ScaleFrom(f1Energy, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        iTween.ScaleFrom(f1ToTheElectrons, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.2f, "time", 0.1f));
        iTween.ScaleFrom(f1Tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.1f));

        // One appear sound per piece, using the same delays as the scale tweens so each sound
        // lands as its piece pops in.
        StartCoroutine(playAppear(0.3f));
        StartCoroutine(playAppear(0.6f));
        StartCoroutine(playAppear(0.9f));
        StartCoroutine(playAppear(1.2f));
        StartCoroutine(playAppear(1.5f));

        // The fades use the same delays and the same 0.1s time, so each piece fades and scales
        // together.
        iTween.FadeFrom(f1Lasers, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f1Add, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.FadeFrom(f1Energy, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        iTween.FadeFrom(f1ToTheElectrons, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.2f, "time", 0.1f));
        iTween.FadeFrom(f1Tap, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.1f));
    }

    void runFrame2() {
        frame2.SetActive(true);

        // The ring display starts on the innermost ring; showSecondRing takes over 0.5s later.
        f2InnerMost.SetActive(true);
        f2SecondRing.SetActive(false);
        f2ThirdRing.SetActive(false);

        iTween.ScaleFrom(f2TheMoreEnergy, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.ScaleFrom(f2TheFurtherOut, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        // The tap prompt waits 2s, so it appears after the rings have already gone round once (3 ×
        // 0.5s = 1.5s).
        iTween.ScaleFrom(f2Tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));

        StartCoroutine(playAppear(0.3f));
        StartCoroutine(playAppear(0.9f));
        StartCoroutine(playAppear(2f));

        iTween.FadeFrom(f2TheMoreEnergy, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f2TheFurtherOut, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        iTween.FadeFrom(f2Tap, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));

        // Started by name, like every later step of the chain. The three ring coroutines hand off
        // in a loop (inner, second, third, inner), 0.5s each, until advanceIt destroys this
        // object.
        StartCoroutine("showSecondRing");
    }

    IEnumerator showSecondRing()
    {
        yield return new WaitForSeconds(0.5f);

        f2InnerMost.SetActive(false);
        f2SecondRing.SetActive(true);
        f2ThirdRing.SetActive(false);

        // Each step ends by starting the next ring's coroutine, so the loop is a series of fresh
        // coroutines rather than one long one.
        StopCoroutine("showSecondRing");
        StartCoroutine("showThirdRing");
    }

    IEnumerator showThirdRing()
    {
        yield return new WaitForSeconds(0.5f);

        f2InnerMost.SetActive(false);
        f2SecondRing.SetActive(false);
        f2ThirdRing.SetActive(true);

        StopCoroutine("showThirdRing");
        StartCoroutine("showFirstRing");
    }

    IEnumerator showFirstRing()
    {
        yield return new WaitForSeconds(0.5f);

        f2InnerMost.SetActive(true);
        f2SecondRing.SetActive(false);
        f2ThirdRing.SetActive(false);

        StopCoroutine("showFirstRing");
        StartCoroutine("showSecondRing");
    }

    void runFrame3() {
        frame3.SetActive(true);

        // Frame 3 starts in the ground state: first ring shown, excited ring and light hidden.
        f3Ring1Img.SetActive(true);
        f3Ring2Img.SetActive(false);
        f3LightImg.SetActive(false);

        iTween.ScaleFrom(f3Violet, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.ScaleFrom(f3LaserLightLifts, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.ScaleFrom(f3AnElectronFrom, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        iTween.ScaleFrom(f3ToTheSecondRing, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.1f));
        iTween.ScaleFrom(f3Tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));

        StartCoroutine(playAppear(0.3f));
        StartCoroutine(playAppear(0.6f));
        StartCoroutine(playAppear(0.9f));
        StartCoroutine(playAppear(1.5f));
        StartCoroutine(playAppear(1.8f));

        iTween.FadeFrom(f3Violet, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
        iTween.FadeFrom(f3LaserLightLifts, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.6f, "time", 0.1f));
        iTween.FadeFrom(f3AnElectronFrom, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
        iTween.FadeFrom(f3ToTheSecondRing, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.1f));
        iTween.FadeFrom(f3Tap, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));

        // Starts the frame-3 loop: fireLaser (1.3s), showExcitedRing, endExcitedRing (1.5s),
        // fallOff (0.5s), fallIn (0.5s), then fireLaser again, a 3.8s cycle.
        StartCoroutine("fireLaser");
    }

    IEnumerator fireLaser() {
        yield return new WaitForSeconds(1.3f);

        f3Ring1Img.SetActive(true);
        f3Ring2Img.SetActive(false);
        // The light shows while the electron is still on the first ring; the ring swaps one yield
        // later, in showExcitedRing.
        f3LightImg.SetActive(true);

        // The sound is skipped when gl is unset, but reading gl throws if this object has no
        // Instruction component.
        if(gameObject.GetComponent<Instruction>().gl != null) {
            gameObject.GetComponent<Instruction>().gl.ac.playViolet();
        }

        StopCoroutine("fireLaser");
        StartCoroutine("showExcitedRing");      
    }

    IEnumerator showExcitedRing() {
        // A zero wait still yields, so the excited ring replaces the first ring on a later frame
        // rather than in the same call that turned the light on.
        yield return new WaitForSeconds(0f);
        f3Ring1Img.SetActive(false);
        f3Ring2Img.SetActive(true);
        f3LightImg.SetActive(true);

        StopCoroutine("showExcitedRing");
        StartCoroutine("endExcitedRing");
    }

    IEnumerator endExcitedRing() {
        // After 1.5s the light goes off while the electron stays on the excited ring.
        yield return new WaitForSeconds(1.5f);
        f3Ring1Img.SetActive(false);
        f3Ring2Img.SetActive(true);
        f3LightImg.SetActive(false);

        StopCoroutine("endExcitedRing");
        StartCoroutine("fallOff");
    }

    IEnumerator fallOff() {
        yield return new WaitForSeconds(0.5f);
        // Saved before the move so fallIn can return the holder to this exact spot. The previous
        // fallIn's 0.5s move has long finished, since 3.3s pass between them.
        whereAtomHolder = f3AtomHolder.transform.position;

        // Only y is animated, so the holder accelerates down to y = -7 over 0.5s while keeping its
        // x and z.
        iTween.MoveTo(f3AtomHolder, iTween.Hash("y", -7, "easetype", iTween.EaseType.easeInExpo, "delay", 0f, "time", 0.5f));
        f3Ring1Img.SetActive(false);
        f3Ring2Img.SetActive(true);
        f3LightImg.SetActive(false);

        StopCoroutine("fallOff");
        StartCoroutine("fallIn");
    }

    IEnumerator fallIn() {
        yield return new WaitForSeconds(0.5f);
        // The holder is placed at y = 7 on the saved x and z and then moved down to the saved y,
        // so the atom drops back in from the opposite side. The first ring is restored for the
        // next laser shot.
        f3AtomHolder.transform.position = new Vector3(whereAtomHolder.x, 7f, whereAtomHolder.z);
        iTween.MoveTo(f3AtomHolder, iTween.Hash("y", whereAtomHolder.y, "easetype", iTween.EaseType.easeInExpo, "delay", 0f, "time", 0.5f));
        f3Ring1Img.SetActive(true);
        f3Ring2Img.SetActive(false);
        f3LightImg.SetActive(false);

        StopCoroutine("fallOff");
        StartCoroutine("fireLaser");
    }

    /// <summary>
    /// Waits delayIs seconds, then plays the violet sound if gl is set.
    /// </summary>
    IEnumerator playLaser(float delayIs) {
        yield return new WaitForSeconds(delayIs);

        if(gameObject.GetComponent<Instruction>().gl != null) {
            gameObject.GetComponent<Instruction>().gl.ac.playViolet();
        }
    }

    /// <summary>
    /// Waits delayIs seconds, then plays the appear sound if gl is set; each runFrame method starts
    /// one of these per text piece.
    /// </summary>
    IEnumerator playAppear(float delayIs) {
        yield return new WaitForSeconds(delayIs);
        
        if (gameObject.GetComponent<Instruction>().gl != null) {
            gameObject.GetComponent<Instruction>().gl.ac.playAppear();
        }
    }
}
