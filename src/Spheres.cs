/*
 * Reacts to what a moving sphere touches and keeps a pool of line colliders trailing from it. On
 * entering a trigger it flips Switches, consumes Laser tokens into GameLoop.fireLaser and reports
 * electron buttons to GameLoop. While it stays on a switch, it calls touchItStay each physics
 * step. setACollider grows the pool from the SphereCollider resource and reshapes one entry per
 * call, and destroyMe destroys every pooled object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spheres : MonoBehaviour {
	
	public List<GameObject> theColliders;
	public GameLoop gl;

	// Use this for initialization
	void Start () {
		// The pool is created in Start, so setACollider and destroyMe depend on Start having run.
		theColliders = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void destroyMe() {
		for(int i = 0; i < theColliders.Count; i++) {
			Destroy(theColliders[i]);
		}
	}
	
	void OnTriggerEnter2D(Collider2D Bam) {
		if(Bam.gameObject.tag == "Switch") {
			Switches theS = Bam.gameObject.GetComponent<Switches>();
			theS.touchItEnter();
		}else if(Bam.gameObject.tag == "Token") {
			// A Token without a Laser component is ignored.
			if(Bam.gameObject.GetComponent<Laser>() != null) {
				
				Laser wouldBeLaser = Bam.gameObject.GetComponent<Laser>();
				// The token is deactivated before firing, so it raises no further trigger events
				// while inactive.
				wouldBeLaser.gameObject.SetActive(false);
				gl.fireLaser(wouldBeLaser.strength);
			}
		}else if(Bam.gameObject.tag == "ElectronButton") {
			gl.addingElectronHit();
		}
	}
	
	void OnTriggerStay2D(Collider2D Bam) {
		if(Bam.gameObject.tag == "Switch") {
			Switches theS = Bam.gameObject.GetComponent<Switches>();
			theS.touchItStay();
		}
	}
	
	public void setACollider(int withWhom, float angle, float lengthIs, bool isActive) {
		// The pool grows lazily: asking for index 3 with an empty pool creates four inactive
		// instances parented under gl.ld.
		while(withWhom >= theColliders.Count) {
			GameObject movingSphere = (GameObject) Instantiate(Resources.Load("SphereCollider"));
			movingSphere.SetActive(false);
			movingSphere.transform.parent = gl.ld.transform;
			theColliders.Add(movingSphere);
		}
		GameObject theCollider = theColliders[withWhom];
		// angle is in radians; π/2 becomes a 90 degree rotation.
		theCollider.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle*180f/Mathf.PI));
		theCollider.transform.localScale = new Vector3(lengthIs, 1f, 1f);
		// The collider is stretched to lengthIs and centred half its length behind the sphere
		// along the angle, nudged 0.0333 right and down: with angle 0 and length 2 its centre sits
		// 1 unit left of the sphere, so the segment ends at it.
		theCollider.transform.localPosition = new Vector3(this.gameObject.transform.position.x + 0.0333f - 0.5f*lengthIs*Mathf.Cos(angle), this.gameObject.transform.position.y - 0.0333f - 0.5f*lengthIs*Mathf.Sin(angle), -2f);
		theCollider.SetActive(isActive);
	}
}
