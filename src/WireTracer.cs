/*
 * Draws wires from a central grid point out to each button and colours them per button.
 * setTheButtons stores the button grid positions, takes their rounded average as the center and
 * builds one L-shaped path per button. turnButtonOnOff later recolours every wire tagged with that
 * button's index, and clearIt destroys the wires.
 */
using UnityEngine;
using System.Collections.Generic;

public class WireTracer : MonoBehaviour {

	public List<Vector2> spotsOfButtons;
	public Vector2 spotOfCenter;
	public List<Wire> allTheWires;


	// Use this for initialization
	void Start () {
	
	}

	public void clearIt() {
		if (allTheWires != null) {
			while (allTheWires.Count > 0) {
				if (allTheWires[0] != null) {
					Destroy(allTheWires[0].gameObject);
				}
				allTheWires.RemoveAt(0);
			}
		}
		if (spotsOfButtons != null) {
			while (spotsOfButtons.Count > 0) {
				spotsOfButtons.RemoveAt(0);
			}
		}
	}

	public Vector2 convertGridToScreen(Vector2 inputIs)
	{
		// Each grid cell is 2/3 of a unit and the +0.5 centers a point in its cell, so (0,0) maps
		// to kMinXBoard+0.333, kMinYBoard+0.333.
		float unitWidth = 0.6666667f;
		float tempX = Constants.kMinXBoard;
		float tempY = Constants.kMinYBoard;
		
		return new Vector2((inputIs.x+0.5f)*unitWidth+tempX, (inputIs.y+0.5f)*unitWidth + tempY);
	}

	public void setTheButtons(List<Vector2> theList) {
		allTheWires = new List<Wire>();

		spotsOfButtons = new List<Vector2>();
		float centerX = 0;
		float centerY = 0;
		float centerC = 0;
		for (int i=0; i<theList.Count; i++) {
			spotsOfButtons.Add(theList[i]);
			centerX += theList[i].x;
			centerY += theList[i].y;
			centerC += 1;
		}

		// An empty list leaves both lists empty and spotOfCenter unchanged.
		if (centerC == 0) { return; }

		// Example: buttons (0,0), (3,1) and (4,4) average to (2.33,1.67), which rounds to (2,2).
		spotOfCenter = new Vector2(Mathf.RoundToInt(centerX/centerC),Mathf.RoundToInt(centerY/centerC));

		for (int i=0; i<spotsOfButtons.Count; i++) {
			traceStretchBetween(spotOfCenter, spotsOfButtons[i],i);
		}
	}

	public void turnButtonOnOff(int isToOn, int whichButton) {

		for (int i=0; i<allTheWires.Count; i++) {
			if (allTheWires[i].parentButton == whichButton) {
				// 2 means on, 1 medium, and any other value off.
				if (isToOn == 2) {
					allTheWires[i].turnOn();
				} else if (isToOn == 1) {
					allTheWires[i].turnMed();
				} else {
					allTheWires[i].turnOff();
				}
			}
		}

		
	}

	void traceStretchBetween(Vector2 spot1, Vector2 spot2, int parentIs) {
		float xDis = spot1.x-spot2.x;
		float yDis = spot1.y-spot2.y;
		// The horizontal piece runs along the button's row and the vertical piece along the
		// center's column, meeting at (center.x, button.y). The signed distance is passed as the
		// scale, and a zero distance makes no piece.
		if (xDis != 0) {
			Vector2 forwardPos = new Vector2(0.5f*(spot2.x+spot1.x),spot2.y);
			GameObject forWire = (GameObject)Instantiate( Resources.Load("WireBase"));
			forWire.transform.parent = this.gameObject.transform;
			Wire fWire = forWire.GetComponent<Wire>();
			fWire.setInPlace(convertGridToScreen(forwardPos),0, xDis);
			fWire.parentButton = parentIs;
			allTheWires.Add(fWire);
		}
		
		
		if (yDis != 0) {
			Vector2 upPos = new Vector2(spot1.x,0.5f*(spot2.y+spot1.y));
			GameObject upWire = (GameObject)Instantiate( Resources.Load("WireBase"));
			upWire.transform.parent = this.gameObject.transform;
			Wire uWire = upWire.GetComponent<Wire> ();
			uWire.setInPlace(convertGridToScreen(upPos),90,yDis);
			uWire.parentButton = parentIs;
			allTheWires.Add(uWire);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
