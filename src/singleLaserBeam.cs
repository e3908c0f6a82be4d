/*
 * Moves a laser beam diagonally and removes it once it passes the left edge.
 */
using UnityEngine;

public class singleLaserBeam : MonoBehaviour {
	
	private Vector3 myCenterIs;
	public float minX;
	private float velIs = 40f;
	
	public GameObject orangeBeam;
	public GameObject violetBeam;
	
	public SpriteRenderer vBeam;
	public SpriteRenderer oBeam;
	
	public float theAlpha;
	
	public int strength;

	// Use this for initialization
	void Start () {
		
		// The sprite is tilted 45 degrees to match the up-left motion.
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3 (0f, 0f,45f));
		
		// Strength 1 shows the violet sprite; any other value shows the orange one, each with
		// alpha theAlpha.
		if(strength == 1){
			orangeBeam.SetActive(false);
			violetBeam.SetActive(true);
			vBeam.color = new Color (1f, 1f, 1f, theAlpha);
		}else{
			orangeBeam.SetActive(true);
			violetBeam.SetActive(false);
			oBeam.color = new Color (1f, 1f, 1f, theAlpha);
		}
		
		myCenterIs = new Vector3(gameObject.transform.localPosition.x, 
				gameObject.transform.localPosition.y, 
				gameObject.transform.localPosition.z);
	
	}
	
	// Update is called once per frame
	void Update () {
		// Recomputed every frame from the aspect ratio: 1600x900 gives about -11.56.
		minX = -Screen.width * 5f / Screen.height * 1.3f;
		
		
		// x falls and y rises by velIs per second each, so the beam moves up and to the left.
		myCenterIs.x -= Time.deltaTime * velIs;
		myCenterIs.y += Time.deltaTime * velIs;
		
		if(myCenterIs.x < minX){
			Destroy(gameObject);
		}else{
		
			
			gameObject.transform.localPosition = new Vector3(myCenterIs.x, myCenterIs.y, myCenterIs.z);
		}
	}
	

}
