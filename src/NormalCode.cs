/*
 * Loops a demonstration in which a cursor presses near a proton, drags it round a square and lets
 * go, while a tap prompt pops in after 2.5 seconds. A click on this object asks gl to build the
 * level and removes the demo. The loop is a chain of coroutines started by name, step1 to step8,
 * each waiting long enough for the tweens of the previous step before starting its own. step8
 * calls setStart, which resets the proton and begins again.
 */
using UnityEngine;
using System.Collections;

public class NormalCode : MonoBehaviour {
	public GameObject cursor;
	public GameObject proton;
	public GameObject spot;
	
	public GameObject tapText;
	
	// Use this for initialization
	void Start () {
		setStart();
		
		
		// ScaleFrom sets the prompt almost to zero size and grows it back to its set scale after a
		// 2.5 second delay.
		iTween.ScaleFrom(tapText, iTween.Hash("scale",new Vector3(0.001f,0.001f,1),"easetype",
		             iTween.EaseType.easeInOutSine,"delay",2.5f,"time",0.1f));
		iTween.FadeFrom(tapText, iTween.Hash("alpha",1,"amount",0,"easetype",
					 iTween.EaseType.easeInOutSine,"delay",2.5f,"time",0.1f));
	}
	
	void setStart(){
		spot.SetActive(false);
		// Only the proton is reset here; the cursor needs no reset because step1 always moves it
		// to (2, -1.6).
		proton.transform.localPosition = new Vector3(-3.8f,-1.4f,-1.5f);
		StartCoroutine("step1");
	}
	void OnMouseDown () {
		// Destroying the GameObject also stops the running step coroutines.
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
		spot.SetActive(true);
		// The 0.7 s wait matches step1's 0.7 s move, so the cursor has already arrived when its
		// position is read as the proton's target.
		iTween.MoveTo(proton, iTween.Hash("x",cursor.transform.position.x,"y",
			              cursor.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		StartCoroutine("step3");
	}
	IEnumerator step3(){
		yield return new WaitForSeconds(0.6f);
		// Both targets are read before either tween moves anything, so cursor and proton aim at
		// the same point 3 units up. The proton's 0.1 s delay makes it trail, and 0.1 + 0.5 s
		// still ends inside the next 0.7 s wait.
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x,"y",cursor.transform.position.y+3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		iTween.MoveTo(proton, iTween.Hash("x",cursor.transform.position.x,"y",
			              cursor.transform.position.y+3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));
		StartCoroutine("step4");
	}
	IEnumerator step4(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x+3,"y",cursor.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		iTween.MoveTo(proton, iTween.Hash("x",cursor.transform.position.x+3,"y",
			              cursor.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));
		StartCoroutine("step5");
	}
	IEnumerator step5(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x,"y",cursor.transform.position.y-3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		iTween.MoveTo(proton, iTween.Hash("x",cursor.transform.position.x,"y",
			              cursor.transform.position.y-3,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));
		StartCoroutine("step6");
	}
	IEnumerator step6(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x-3,"y",cursor.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.5f));
		iTween.MoveTo(proton, iTween.Hash("x",cursor.transform.position.x-3,"y",
			              cursor.transform.position.y,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.1f,"time",0.5f));
		StartCoroutine("step7");
	}
	IEnumerator step7(){
		yield return new WaitForSeconds(0.7f);
		iTween.ScaleTo(cursor, iTween.Hash("scale",new Vector3(1f,1f,1f),"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0,"time",0.1f));
		
		// Moving up, right, down and left by 3 has returned the cursor to (2, -1.6), so after
		// releasing it leaves for (5, -7.6).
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
