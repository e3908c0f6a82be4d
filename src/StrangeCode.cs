/*
 * Loops a tap-to-start demonstration in which the cursor presses beside the proton and then moves
 * round a 3-unit square. The highlight spot and the proton follow it, each moving from its own
 * current position, so the proton keeps its offset from the cursor instead of jumping to it. The
 * steps are coroutines chained by name, each waiting for the previous tweens to finish. step8
 * restarts the loop through setStart, and a click builds the level and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class StrangeCode : MonoBehaviour {
	public GameObject cursor;
	public GameObject proton;
	public GameObject spot;
	public GameObject tapText;

	// Use this for initialization
	void Start () {
		setStart();

		// The prompt is set almost to zero size and grows back to its set scale after 2.5 seconds.
		iTween.ScaleFrom(tapText, iTween.Hash("scale",new Vector3(0.001f,0.001f,1),"easetype",
		             iTween.EaseType.easeInOutSine,"delay",2.5f,"time",0.1f));
		iTween.FadeFrom(tapText, iTween.Hash("alpha",1,"amount",0,"easetype",
					 iTween.EaseType.easeInOutSine,"delay",2.5f,"time",0.1f));
	}

	void setStart(){
				// Nothing is moved here: the square path brings proton and spot back to where they
				// began, and step1 returns the cursor to (2, -1.6).
				spot.SetActive(false);

		StartCoroutine("step1");
	}
	void OnMouseDown () {
		// makeLevel is requested first, and destroying the object then ends the step chain.
		this.gameObject.GetComponent<Instruction> ().gl.makeLevel ();
		Destroy (this.gameObject);
	}

	IEnumerator step1(){
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(cursor, iTween.Hash("x",2,"y",-1.6f,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.7f));
		StartCoroutine("step2");
	}
	IEnumerator step2(){
		yield return new WaitForSeconds(0.7f);
		iTween.ScaleTo(cursor, iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.1f));
		// The spot appears without the proton moving, and step3 waits only 0.4 s, which covers the
		// 0.1 s cursor press.
		spot.SetActive(true);
		StartCoroutine("step3");
	}
	IEnumerator step3(){
		yield return new WaitForSeconds(0.4f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x,"y",cursor.transform.position.y+3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		// The spot moves in step with the cursor, while the proton starts 0.1 s later and trails.
		// All three finish before the next 0.7 s wait ends.
		iTween.MoveTo(spot, iTween.Hash("x",spot.transform.position.x,"y",spot.transform.position.y+3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		
		iTween.MoveTo(proton, iTween.Hash("x",proton.transform.position.x,"y",
			              proton.transform.position.y+3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));


		StartCoroutine("step4");
	}
	IEnumerator step4(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x+3,"y",cursor.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		iTween.MoveTo(spot, iTween.Hash("x",spot.transform.position.x+3,"y",spot.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		
		iTween.MoveTo(proton, iTween.Hash("x",proton.transform.position.x+3,"y",
			              proton.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));
		StartCoroutine("step5");
	}
	IEnumerator step5(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x,"y",cursor.transform.position.y-3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		iTween.MoveTo(spot, iTween.Hash("x",spot.transform.position.x,"y",spot.transform.position.y-3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		
		iTween.MoveTo(proton, iTween.Hash("x",proton.transform.position.x,"y",
			              proton.transform.position.y-3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));
		StartCoroutine("step6");
	}
	IEnumerator step6(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x-3,"y",cursor.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		iTween.MoveTo(spot, iTween.Hash("x",spot.transform.position.x-3,"y",spot.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		
		iTween.MoveTo(proton, iTween.Hash("x",proton.transform.position.x-3,"y",
			              proton.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));
		StartCoroutine("step7");
	}
	IEnumerator step7(){
		yield return new WaitForSeconds(0.7f);
		iTween.ScaleTo(cursor, iTween.Hash("scale",new Vector3(1f,1f,1f),"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.1f));
		
		// After the square the cursor is back at (2, -1.6), so it leaves for (5, -7.6) while the
		// spot hides.
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x+3,"y",cursor.transform.position.y-6,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));
		spot.SetActive(false);
		StartCoroutine("step8");
	}
	IEnumerator step8(){
		yield return new WaitForSeconds(0.7f);
		setStart();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
