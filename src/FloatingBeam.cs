/*
 * Stretches a sprite bar between spot1 and spot2: placeMe centres it at their midpoint, turns it
 * along the line between them and scales its x by their distance over 169. placeMe runs again
 * every frame. The bar turns grey while spot1's FloatingOrb has a myLockedState other than 2 and
 * white when it is 2; isLit limits the color writes to actual changes.
 */
using UnityEngine;

public class FloatingBeam : MonoBehaviour
{
	public GameObject spot1;

	public GameObject spot2;


	private FloatingOrb orb1is;
		

	private UISprite mySprite1;
	private UISprite mySprite2;
	
	Color whiteCol;
	Color greyCol;
	
	private bool isLit = true;

	// Use this for initialization
	void Start ()
	{
		mySprite1 = transform.GetChild (0).gameObject.GetComponent<UISprite> ();
		
		// The second child sprite is optional, and both color updates skip it when absent.
		if (transform.childCount == 2) {
			mySprite2 = transform.GetChild (1).gameObject.GetComponent<UISprite> ();
		}
		whiteCol = Color.white;
		greyCol = new Color (0.6f, 0.6f, 0.6f);

		placeMe ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		placeMe ();
		
		if (orb1is == null) {
			orb1is = spot1.GetComponent<FloatingOrb> ();
		}
		
		if (orb1is.myLockedState != 2 && isLit) {
			isLit = false;
			mySprite1.color = greyCol;
			
			if (mySprite2 != null) {
				mySprite2.color = greyCol;
			}
			
		} else if (orb1is.myLockedState == 2 && !isLit) {
			
			isLit = true;
			mySprite1.color = whiteCol;
			
			if (mySprite2 != null) {
				mySprite2.color = whiteCol;
			}
			
		}

		
		

	}
	
	
	
	public void setMe (GameObject go1, GameObject go2)
	{
		spot1 = go1;
		
		spot2 = go2;
		
		
		placeMe ();
		
	}
	
	public void placeMe ()
	{
		Vector3 pos1 = spot1.transform.localPosition;
		Vector3 pos2 = spot2.transform.localPosition;
		
		
		float xDiff = pos1.x - pos2.x;
		float yDiff = pos1.y - pos2.y;
		
		float newXOff = 0.5f*(pos1.x + pos2.x);
		
		float newYOff = 0.5f*(pos1.y + pos2.y);		
		
		
		
		this.gameObject.transform.localPosition = new Vector3 (newXOff, newYOff, 0);


		float angleIs = Mathf.Atan2 (yDiff, xDiff);
		
		// 57.295776 converts radians to degrees.
		this.gameObject.transform.localRotation = Quaternion.Euler (new Vector3(0,0,57.295776f*angleIs));
		
		//scale it!
		float lengthIs = Mathf.Sqrt(xDiff*xDiff + yDiff*yDiff);

		
		// Example: spot1 at (169, 0) and spot2 at (0, 0) give midpoint (84.5, 0), angle 0 and x
		// scale 1.
		this.gameObject.transform.localScale = new Vector3(lengthIs/169f,1,1);
		
			
	}
}
