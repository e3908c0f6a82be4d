/*
 * Moves the four assigned corner objects to the corners of a view whose vertical half-extent is 5
 * units, once in Start, placing each at z -2.
 */
using UnityEngine;

public class AlignMenuBar : MonoBehaviour {
	
	public GameObject upperLeft;
	public GameObject upperRight;
	public GameObject lowerLeft;
	public GameObject lowerRight;

	// Use this for initialization
	void Start () {
		float screenW = Screen.width;
		float screenH = Screen.height;
		// The horizontal half-extent follows the screen aspect ratio: a 1920x1080 screen gives
		// 1920/1080*5 ≈ 8.89, so upperRight lands at (8.89, 5, -2).
		float camX = (screenW/screenH * 5f);
		float camY = 5f;
		upperLeft.transform.position = new Vector3(-camX, camY,-2);
		upperRight.transform.position = new Vector3(camX, camY,-2);
		lowerLeft.transform.position = new Vector3(-camX, -camY,-2);
		lowerRight.transform.position = new Vector3(camX, -camY,-2);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
