/*
 * Orbits innerE around this object, advancing the angle by rotSpeed degrees each frame.
 * setLengthAndSpeed sets the radius, speed and an optional Molecule.
 */
using UnityEngine;

public class SpinningCode : MonoBehaviour {

	public float rotSpeed;
	public GameObject innerE;
	float actualRot;
	public float lengthBetween;
	float fakeLengthBetween;
	float fakeAngle;
	Molecule moleculeIs;

	// Use this for initialization
	void Start () {
		actualRot = Random.value*360;
	}

	public void setLengthAndSpeed(float lengthIs, float speedIs, Molecule myMoleculeIs) {
		lengthBetween = lengthIs;
		fakeLengthBetween = lengthIs;
		rotSpeed = speedIs;
		moleculeIs = myMoleculeIs;
		innerE.transform.localPosition = new Vector3(lengthBetween,0,0);
	}

	// Update is called once per frame
	void Update () {
		actualRot += rotSpeed;



		if (moleculeIs != null) {
			// With a molecule the path is an ellipse aligned to its angleIs. The semi-axis along
			// the bond is lengthBetween plus 0.35 of lengthIs, and across it is just
			// lengthBetween; length 1 and lengthIs 2 give 1.7 by 1.
			float bondCounter = lengthBetween + 0.5f*moleculeIs.lengthIs*0.7f; // a bit extra rotation
			float radialCirc = lengthBetween;
			float Fx = bondCounter * Mathf.Cos(0.0174532925f*actualRot-moleculeIs.angleIs);
			float Fy = radialCirc * Mathf.Sin(0.0174532925f*actualRot-moleculeIs.angleIs);

			float moveX = Fx * Mathf.Cos(moleculeIs.angleIs) - Fy * Mathf.Sin(moleculeIs.angleIs);
			float moveY = Fy * Mathf.Cos(moleculeIs.angleIs) + Fx * Mathf.Sin(moleculeIs.angleIs);
			innerE.transform.localPosition = new Vector3(moveX,moveY,0);
		}
		else {
			// Without a molecule the path is a plain circle.
			fakeAngle = actualRot*Mathf.PI/180f;
			float fakeX = fakeLengthBetween * Mathf.Cos (fakeAngle);
			float fakeY = fakeLengthBetween * Mathf.Sin (fakeAngle);
			innerE.transform.localPosition = new Vector3(fakeX,fakeY,0);
		}
	}
}
