/*
 * Drifts a background sprite diagonally and wraps it across a rectangle, while it also traces a
 * small tilted ellipse and spins. Update does nothing until theBFactory is assigned. The factory's
 * playing flag sets the speed, and the first active frame draws the random motion parameters.
 */
using UnityEngine;

public class FloatingMolecule : MonoBehaviour {

	public float maxX;
	public float maxY;
	public BackFactory theBFactory;

	// Use this for initialization
	void Start () {
		currentRotation = Random.value*360;
		this.transform.localRotation = Quaternion.Euler (new Vector3(0,0,currentRotation));
	}

	float velX = -0.3f;
	float velY = 0.3f;

	float velMult = 1f;
	bool isSetUp = false;
	float movingAxis;
	float axisC;
	float axisS;
	float amplitudeX;
	float amplitudeY;
	float timeAround;
	int directionIs;
	float rotationSpeed;
	float currentRotation;
	Vector2 centerPos;
	float currentTime;
	float aroundIs;
	float timeStepWas;
	void Update () {
		if (theBFactory == null) { return; }

		if (!theBFactory.playing) {
			// Halves every rate while not playing, since all motion below is scaled by
			// timeStepWas.
			velMult = 0.5f;
		} else {
			velMult = 1f;
		}


		if (!isSetUp) {

			movingAxis = Random.value*Mathf.PI;
			axisC = Mathf.Cos (movingAxis);
			axisS = Mathf.Sin (movingAxis);

			// Ellipse radii fall in 0.1..0.2, the period in 8..16 s, and the spin in -10..10
			// degrees per second.
			amplitudeX = (Random.value*5+5)*0.02f;
			amplitudeY = (Random.value*5+5)*0.02f;
		
			timeAround = Random.value*8+8;

			directionIs = 1;
			if (Random.value < 0.5) {
				directionIs = -1;
			}

			rotationSpeed = (Random.value*2-1)*10;

			centerPos = new Vector2(this.gameObject.transform.localPosition.x,this.gameObject.transform.localPosition.y);
			isSetUp = true;
		}



		timeStepWas = velMult*Time.deltaTime;
		currentRotation =  currentRotation + timeStepWas * rotationSpeed;
		this.transform.localRotation = Quaternion.Euler (new Vector3(0,0,currentRotation));

		currentTime = currentTime + timeStepWas;



		centerPos.x = centerPos.x + velX*timeStepWas;
		centerPos.y = centerPos.y + velY*timeStepWas;


		// Wrapping shifts by the full width 2*maxX, so with maxX 8 a center at -8.01 reappears at
		// 7.99.
		if (centerPos.x < -maxX) { centerPos.x += 2*maxX; }
		else if (centerPos.x > maxX) { centerPos.x -= 2*maxX; }

		if (centerPos.y < -maxY) { centerPos.y += 2*maxY; }
		else if (centerPos.y > maxY) { centerPos.y -= 2*maxY; }

		if (currentTime > timeAround) {
			currentTime -= timeAround;
		}

		aroundIs = currentTime/timeAround * 2*Mathf.PI;
		float axesX = amplitudeX * Mathf.Cos (aroundIs);
		float axesY = directionIs * amplitudeY * Mathf.Sin (aroundIs);
		

		// Rotates the ellipse offset by movingAxis before adding it to the drifting center.
		float totalX = axesX * axisC + axesY * axisS;
		float totalY = axesY * axisC - axesX * axisS;
		this.gameObject.transform.localPosition = new Vector3(centerPos.x + totalX, centerPos.y + totalY, this.gameObject.transform.localPosition.z);
	}
}
