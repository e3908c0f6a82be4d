using UnityEngine;

public class rotatingForever : MonoBehaviour {
 
	private float currentRotation = 0.0f;
	private float rotationTime = 10f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// One full turn every rotationTime seconds, so 36 degrees per second at 10.
		currentRotation += Time.deltaTime/rotationTime * 360f;
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3 (0f, 0f,currentRotation));
	}
}
