/*
 * Animates a free two-particle molecule that the pointer pulls around. While gl.isDown, each frame
 * adds 0.01 of the unit vector toward the pointer's world position to a velocity that is then
 * damped by 0.9, so held input settles at 0.09 units per frame, since v = 0.9 × (v + 0.01). The
 * first two children oscillate in opposite directions along y with a 0.2 s period, and the whole
 * object turns 3 degrees every frame. Movement and turning are per frame, not scaled by
 * Time.deltaTime.
 */
using UnityEngine;

public class MoleculeFake : MonoBehaviour {
	public GameLoop gl;

	//other things
	private float selfForceX;
	private float selfForceY;

	public Camera camera;

	private float vibrationTime;
	private float rotationTime;

	private Vector2 myVel;


	// Use this for initialization
	void Start () {

		myVel = new Vector2(0f,0f);
	}
	
	// Update is called once per frame
	void Update () {
		selfForceX = 0f;
		selfForceY = 0f;
		if (gl.isDown)
		{
			// The z from ScreenToWorldPoint is dropped on conversion to Vector2; zero distance
			// leaves the force at zero.
			Vector2 pointerPos = camera.ScreenToWorldPoint(Input.mousePosition);

			float vectorX = gameObject.transform.localPosition.x-pointerPos.x;
			float vectorY = gameObject.transform.localPosition.y-pointerPos.y;
			float lengthIs = Mathf.Sqrt(vectorX*vectorX + vectorY*vectorY);
			
			if (lengthIs > 0f)
			{
				selfForceX = (-1f)*vectorX/lengthIs;
				selfForceY = (-1f)*vectorY/lengthIs;
			}
			
			
			
			myVel.x += selfForceX * 0.01f;
			myVel.y += selfForceY * 0.01f;
			
		}

		myVel.x *= 0.9f;
		myVel.y *= 0.9f;

		float xIs = myVel.x;
		float yIs = myVel.y;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + xIs, gameObject.transform.localPosition.y+yIs, -5f);

		// Requires at least two children.
		GameObject pro1 = (gameObject.transform.GetChild(0)).gameObject;
		GameObject pro2 = (gameObject.transform.GetChild(1)).gameObject;
		
		
		//vibrate
		float speedIs = 0.2f;
		float rotationSpeed = 5f;
		vibrationTime += Time.deltaTime;
		rotationTime += Time.deltaTime;
		if (vibrationTime>speedIs)
		{
			vibrationTime -= speedIs;
		}
		if (rotationTime > rotationSpeed)
		{
			rotationTime -= rotationSpeed;
		}
		float vibratePower = 0.003f;
		float angleIs = Mathf.PI/2f;
		pro1.transform.localPosition = new Vector3(pro1.transform.localPosition.x + vibratePower * Mathf.Cos(vibrationTime / speedIs * 2f * Mathf.PI) * Mathf.Cos(angleIs) , pro1.transform.localPosition.y + vibratePower * Mathf.Cos(vibrationTime / speedIs * 2.0f * Mathf.PI) * Mathf.Sin(angleIs) , 0);
		pro2.transform.localPosition =( new Vector3(pro2.transform.localPosition.x - vibratePower * Mathf.Cos(vibrationTime / speedIs * 2f * Mathf.PI) * Mathf.Cos(angleIs) , pro2.transform.localPosition.y - vibratePower * Mathf.Cos(vibrationTime / speedIs * 2.0f * Mathf.PI) * Mathf.Sin(angleIs) , 0));
		
		if (true)
		{
			float power = 3f;

			float angleBase = gameObject.transform.rotation.eulerAngles.z;
			float angleTotal = angleBase + power;
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angleTotal));
		}
	}
}
