/*
 * Tracks one switch's state and mirrors it on three images and on the wire tracer through
 * gl.ld.wt.turnButtonOnOff, passing 0 when off, 1 when on and 2 when permanent. Temporary switches
 * stay on only while something keeps touching them: touchItStay sets justHit and turns the switch
 * on, and the next FixedUpdate turns it off if justHit was not set since the previous one. After
 * nowPermOn, touches are ignored and FixedUpdate no longer turns the switch off.
 */
using UnityEngine;

public class Switches : MonoBehaviour {
	public int which;
	public bool isTemp;//Is the switch temporary (activated only while weighed down)?
	public bool isOn;
	public bool justHit;
	public bool permHit;
	public GameLoop gl;
	public GameObject onImage;
	public GameObject medImage;
	public GameObject offImage;
	public int wireTracerNumber;
	
	void Start () {}
	
	void FixedUpdate () {
		// Unity runs FixedUpdate before the physics step that raises OnTriggerStay2D, so a justHit
		// set by a touch survives to the next FixedUpdate and is cleared there; one step without a
		// touch turns the switch off.
		if(!permHit && isTemp && isOn && !justHit) { turnOff();	}
		justHit = false;
	}
	
	// Update is called once per frame
	void Update () {}
	
	public void touchItEnter() {
	}
	
	public void nowPermOn() {
		// Setting permHit makes touchItStay return early and stops FixedUpdate from turning the
		// switch off; isOn is left unchanged.
		permHit = true; 
		onImage.SetActive(true); medImage.SetActive(false); offImage.SetActive(false);
		gl.ld.wt.turnButtonOnOff(2, wireTracerNumber);
	}
	
	public void touchItExit() {
	}
	
	public void touchItStay() {
		if(permHit) { return; }
		if(!isTemp) { return;}
		justHit = true;
		// gl.checkOnSwitch is told only on the change from off to on, not on every touching step.
		if(!isOn) { turnOn(); gl.checkOnSwitch(which); }
	}
	
	public void turnOn() {
		// A temporary hold shows medImage; onImage is only used once nowPermOn locks the switch.
		onImage.SetActive(false); medImage.SetActive(true); offImage.SetActive(false);
		isOn = true;
		gl.ac.playSwitchFlipped();
		gl.ld.wt.turnButtonOnOff(1, wireTracerNumber);
	}
	
	public void turnOff() {
		onImage.SetActive(false); medImage.SetActive(false); offImage.SetActive(true);
		isOn = false;
		gl.ld.wt.turnButtonOnOff(0, wireTracerNumber);
	}
}
