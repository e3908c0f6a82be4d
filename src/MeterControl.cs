/*
 * Shows level markers for three slots from an array of at least three ints. For each slot, level 2
 * lights the "b" line and level 1 the plain line. Hints follow hintSet1Present, and the purple and
 * orange markers appear on the highest slot with level 1 or more.
 */
using UnityEngine;

public class MeterControl : MonoBehaviour {

	public GameObject line1; 
	public GameObject line2;
	public GameObject line3;
	public GameObject line1b;
	public GameObject line2b;
	public GameObject line3b;
	public GameObject purple1; 
	public GameObject purple2;
	public GameObject purple3;
	public GameObject orange1;
	public GameObject orange2;
	public GameObject orange3;
	public bool pPresent;
	public bool oPresent;
	public bool hintSet1Present;
	public GameObject hint1A;
	public GameObject hint1B;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setMeter(int[] eLevels) {

		int purpleSet = -1;
		int orangeSet = -1;

		line1b.SetActive((eLevels[0]==2));
		line2b.SetActive((eLevels[1]==2));
		line3b.SetActive((eLevels[2]==2));
		line1 .SetActive((eLevels[0]==1));
		line2 .SetActive((eLevels[1]==1));
		line3 .SetActive((eLevels[2]==1));

		if (hintSet1Present && (eLevels[0] > 0)) {
			hint1A.SetActive(true);
		} else {
			hint1A.SetActive(false);
		}
		if (hintSet1Present && (eLevels[1] > 0)) {
			hint1B.SetActive(true);
		} else {
			hint1B.SetActive(false);
		}

		// Slots are checked from 3 down and each marker is set only while still -1, so the highest
		// active slot wins: {1,0,2} gives 3 for both. With no active slot both stay -1 and no
		// marker shows.
		if (eLevels[2] >= 1) { if (purpleSet==-1) {purpleSet=3;} if (orangeSet==-1) {orangeSet=3;} }
		if (eLevels[1] >= 1) { if (purpleSet==-1) {purpleSet=2;} if (orangeSet==-1) {orangeSet=2;} }
		if (eLevels[0] >= 1) { if (purpleSet==-1) {purpleSet=1;} if (orangeSet==-1) {orangeSet=1;} }


		purple1 .SetActive((purpleSet==1) && pPresent);
		purple2 .SetActive((purpleSet==2) && pPresent);
		purple3 .SetActive((purpleSet==3) && pPresent);
		orange1 .SetActive((orangeSet==1) && oPresent); 
		orange2 .SetActive((orangeSet==2) && oPresent); 
		orange3 .SetActive((orangeSet==3) && oPresent); 

	}

	void OnMouseDown() {

	}
}
