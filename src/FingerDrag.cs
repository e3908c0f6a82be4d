/*
 * Loops a hint animation of a cursor pressing and dragging a spot. setStart hides the spot, snaps
 * both objects to their start points and starts a chain of coroutines. Each coroutine waits,
 * launches iTween moves or scales, then starts the next. step8 calls setStart again, so one cycle
 * lasts about 2.8 seconds and repeats without end.
 */
using UnityEngine;
using System.Collections;

public class FingerDrag : MonoBehaviour {

	public GameObject cursor;
	public GameObject spot;

	// Use this for initialization
	void Start () {
	
	}

	public void setStart() {
		
		//--------------------------------------------------------- sequencing begins

		spot.SetActive(false);


		StartCoroutine("step1");

		cursor.transform.position = new Vector3(1,-3.6f,cursor.transform.position.z);
		spot.transform.position = new Vector3(-1,-1.6f,spot.transform.position.z);


	}

	private IEnumerator step1()
	{
		yield return new WaitForSeconds (0.1f);
		
		iTween.MoveTo(cursor, iTween.Hash("x", 1f, "y",-3.6f, "easetype", iTween.EaseType.easeInOutSine, "delay",
		                                  0f, "time", 0.7f));
		
		iTween.MoveTo(spot, iTween.Hash("x", -1f,"y",-1.6f,  "easetype", iTween.EaseType.easeInOutSine, "delay",
		                                0f, "time", 0.7f));


		StartCoroutine("step2");

	}

	private IEnumerator step2()
	{
		// Each wait matches the tween it follows: this 0.7 s equals step1's 0.7 s move, so each
		// stage begins after the previous one ends.
		yield return new WaitForSeconds (0.7f);

		// Shrinking the cursor to 0.8 reads as a press, and the spot appears under it.
		iTween.ScaleTo(cursor, iTween.Hash("scale", new Vector3(0.8f,0.8f,0.8f), "easetype", iTween.EaseType.easeInOutSine, "delay",
		                                 0f, "time", 0.1f));

		spot.SetActive(true);

		StartCoroutine("step3");
	}

	private IEnumerator step3()
	{
		yield return new WaitForSeconds (0.6f);
		
		// Targets are taken from the current positions, so both objects travel together by
		// (+2,+1), e.g. the cursor from (1,-3.6) to (3,-2.6).
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x+2f, "y",cursor.transform.position.y+1f, "easetype", iTween.EaseType.easeInOutSine, "delay",
		                                  0f, "time", 0.5f));
		
		iTween.MoveTo(spot, iTween.Hash("x", spot.transform.position.x+2f,"y",spot.transform.position.y+1f,  "easetype", iTween.EaseType.easeInOutSine, "delay",
		                                0f, "time", 0.5f));
		





		StartCoroutine("step7");
	}

	private IEnumerator step7()
	{
		yield return new WaitForSeconds (0.7f);
		
		iTween.ScaleTo(cursor, iTween.Hash("scale", new Vector3(1,1,1), "easetype", iTween.EaseType.easeInOutSine, "delay",
		                                   0f, "time", 0.1f));




		// The 0.1 s delay lets the scale-up finish before the cursor returns, while the spot is
		// hidden and moved back at once.
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x-2f, "y",cursor.transform.position.y-1f, "easetype", iTween.EaseType.easeInOutSine, "delay",
		                                  0.1f, "time", 0.5f));

		spot.SetActive(false);
		spot.transform.position = new Vector3(spot.transform.localPosition.x-2f,spot.transform.localPosition.y-1f,spot.transform.localPosition.z);



		StartCoroutine("step8");
	}

	private IEnumerator step8()
	{
		yield return new WaitForSeconds (0.7f);

		setStart();

	}


	// Update is called once per frame
	void Update () {
	
	}
}
