/*
 * A menu orb that drifts along a randomly tilted ellipse around the point where it was placed. Its
 * sprite, colliders and highlight follow an integer state set by setOrbSprite. setMeUp configures
 * either a numbered orb (titleText null) or a titled orb, whose state becomes whichColor + 4.
 * Clicks arrive at takeAction, which forwards myVal to the MinMaker or OrbController or, while the
 * MinMaker's tc is on, deletes the orb's made level. FloatingBeam reads myLockedState to color its
 * bars.
 */
using UnityEngine;

public class FloatingOrb : MonoBehaviour
{
	
	public MinMaker mm;
	public OrbController oc;
	
	/// <summary>
	/// Number passed to buttonWasHit and used by trashMe to locate the level.
	/// </summary>
	public int myVal;
	//2 is active
	public int myLockedState;
	
	public UISprite orbSprite;
	public UISprite textSprite;
	public UISprite frontSprite; //number label
	public UILabel textText;
	public GameObject textGO;
	public GameObject highlightGO;
	public BoxCollider myColl;
	public BoxCollider textColl;
	
	public float movingAxis;
	
	private float axisC;
	private float axisS;
	
	private float aroundIs;
	
	public float amplitudeX;
	public float amplitudeY;
	public float timeAround;
	
	public float currentTime;
	
	public Vector2 centerPos;
	
	public int directionIs;
	
	public bool isSetUp;
	
	public GameObject trashButton;
	
	
	/// <summary>
	/// Only states 6 and 16 set this true, and states 4, 5 and 14 set it false; other states leave
	/// it unchanged.
	/// </summary>
	private bool trashAble;
	
	public void trashMe ()
	{
		// The level index is myVal + (catShown - 100) * 13; with catShown 102 and myVal 4 that is
		// 4 + 26 = 30.
		mm.mc.gl.ld.lm.deleteMadeLevel (myVal + (mm.catShown - 100) * 13);
		mm.resetHit ();
	}
	
	public void setTrash (bool toWhat)
	{
		// The button shows only when it is asked for and the orb is trashable.
		trashButton.SetActive (toWhat && trashAble);
	}
	
	
	public void Start ()
	{
		currentTime = 0;
	}
	
	public void Update ()
	{
		// First-update setup: an axis angle in [0, π), amplitudes of 5 to 10, a period of 8 to 16
		// seconds, a random direction of travel, and the current position as the centre.
		if (!isSetUp) {
		
			movingAxis = Random.value * Mathf.PI;
			
			axisC = Mathf.Cos (movingAxis);
			axisS = Mathf.Sin (movingAxis);
			
			amplitudeX = Random.value * 5.0f + 5.0f;
			amplitudeY = Random.value * 5.0f + 5.0f;

			timeAround = Random.value * 8.0f + 8.0f;

			directionIs = 1;
			
			if (Random.value < .5f) {
				directionIs = -1;				
			}

			centerPos = new Vector2 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y);
			
			isSetUp = true;
		}
		
		currentTime += Time.deltaTime;
		
		// Wrapping by subtraction keeps currentTime within one period.
		if (currentTime > timeAround) {
			currentTime -= timeAround;			
		}
		
		aroundIs = (currentTime / timeAround) * 2 * Mathf.PI;
		
		float newX = amplitudeX * Mathf.Cos (aroundIs);
		
		float newY = directionIs * amplitudeY * Mathf.Sin (aroundIs);
		
		// Rotates the ellipse point by movingAxis. For example, amplitudeX 6 and amplitudeY 8 at a
		// quarter period give (0, ±8) before rotation.
		float newX2 = newX * axisC + newY * axisS;
		float newY2 = newY * axisC - newX * axisS;
		
		gameObject.transform.localPosition = new Vector3 (centerPos.x + newX2, centerPos.y + newY2, 0);
	}
	
	
	public void takeAction ()
	{
		// With tc on, the click only trashes the level (if trashable) and returns, so oc is not
		// reached either.
		if (mm != null) {
			
			if (mm.tc.isOn ()) {
				
				if (trashAble) {
					trashMe ();
				}
				
				return;
			}
			
			mm.buttonWasHit (myVal);
		}

		if (oc != null) {
			oc.buttonWasHit (myVal);
		}
	}
	
	/// <summary>
	/// The position is set before the call to Update, so on a first setup the drift centre becomes
	/// mySpot. An orb that is already set up keeps its old centre.
	/// </summary>
	public void setMeUp (int whichColor, int whichImage, int whichText, int whichLevel, MinMaker mmIs, Vector3 mySpot, string titleText)
	{
		
		if (titleText == null) {
		
			setTextSprite (whichText);
			
			setTextText (string.Empty);
			
			setImageSprite (whichImage);
			
			setOrbSprite (whichColor);
			
			myVal = whichLevel;
			
			mm = mmIs;
			
			this.gameObject.transform.localPosition = mySpot;
			
			Update ();
		} else {
			setTextSprite (0);
			setTextText (titleText);
			
			frontSprite.gameObject.SetActive (false);
			
			setOrbSprite (whichColor + 4);
			
			myVal = whichLevel;
			
			mm = mmIs;
			
			this.gameObject.transform.localPosition = mySpot;
			
			Update ();
		}
		
		
		
	}
	
	public void setTextSprite (int toWhat)
	{
		if (toWhat == 0) {
			textGO.SetActive (false);
		} else {
			textGO.SetActive (true);
		}
		
		
	}
	
	public void setTextText (string toWhat)
	{
		if (toWhat == string.Empty) {			
			textText.gameObject.SetActive (false);
		} else {
					
			textText.text = toWhat;
			
			textText.gameObject.SetActive (true);
		}
	}
	
	public void setTextStrength (int toWhat)
	{
		
		// setOrbSprite calls this with its state, so only state 0 gives dim text.
		if (toWhat == 0) {
			//low
			textSprite.color = new Color (0.6f, 0.6f, 0.6f);
		} else {
			//high
			textSprite.color = new Color (1.0f, 1.0f, 1.0f);				
		}
		
	}
	
	
	/// <summary>
	/// Values outside 1 to 6 keep the previous sprite name.
	/// </summary>
	public void setImageSprite (int toWhat)
	{
		
		if (toWhat == 1) {
			frontSprite.spriteName = "number1";			
		} else if (toWhat == 2) {
			frontSprite.spriteName = "number2";			
		} else if (toWhat == 3) {
			frontSprite.spriteName = "number3";			
		} else if (toWhat == 4) {
			frontSprite.spriteName = "number4";			
		} else if (toWhat == 5) {
			frontSprite.spriteName = "number5";			
		} else if (toWhat == 6) {
			frontSprite.spriteName = "number6";			
		}
		
		frontSprite.MakePixelPerfect ();
	}
	
	/// <summary>
	/// Unlisted states only update myLockedState and the text color. States 4, 5 and 14 change
	/// orbSprite's color instead of frontSprite's, and state 14 also deactivates the whole orb.
	/// </summary>
	public void setOrbSprite (int toWhat)
	{
		myLockedState = toWhat;
		
		setTextStrength (toWhat);
		
		//blue unlocked, but empty
		if (toWhat == 1) {
			orbSprite.spriteName = "blueCircle";			
			myColl.enabled = true;
			textColl.enabled = true;
			frontSprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			
			highlightGO.SetActive (true);
		} else if (toWhat == 2) {
			orbSprite.spriteName = "greenCircle";			
			myColl.enabled = true;
			textColl.enabled = true;
			frontSprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			
			highlightGO.SetActive (false);

		} else if (toWhat == 3) {
			orbSprite.spriteName = "blueCircle";
			myColl.enabled = true;
			textColl.enabled = true;
			frontSprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

			
			highlightGO.SetActive (false);
			
		} else if (toWhat == 0) {
			//unavailable
			orbSprite.spriteName = "greyCircle";
			myColl.enabled = false;
			textColl.enabled = false;
			frontSprite.color = new Color (1.0f, 1.0f, 1.0f, 0.5f);
			
			highlightGO.SetActive (false);
			
		} else if (toWhat == 6) { //like state 2, but can be deleted
			orbSprite.spriteName = "greenCircle";
			myColl.enabled = true;
			textColl.enabled = true;
			frontSprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			
			highlightGO.SetActive (false);

			
			trashAble = true;
			
		} else if (toWhat == 5) { //like state 2, but new!
			orbSprite.spriteName = "greenCircleNew";
			myColl.enabled = true;
			textColl.enabled = true;
			orbSprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			
			highlightGO.SetActive (false);
			
			trashAble = false;
			
		} else if (toWhat == 4) {
			orbSprite.spriteName = "greenCircle";
			myColl.enabled = false;
			textColl.enabled = false;
			orbSprite.color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
			
			highlightGO.SetActive (false);
			
			trashAble = false;
			
		} else if (toWhat == 14) {
			orbSprite.spriteName = "greenCircle";
			this.gameObject.SetActive (false);
			myColl.enabled = false;
			textColl.enabled = false;
			orbSprite.color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
			
			highlightGO.SetActive (false);
			
			trashAble = false;
			
		} else if (toWhat == 15) {
			orbSprite.spriteName = "blueCircle";			
			myColl.enabled = true;
			textColl.enabled = true;
			frontSprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			
			highlightGO.SetActive (false);
		} else if (toWhat == 16) {
			orbSprite.spriteName = "greenCircle";
			myColl.enabled = true;
			textColl.enabled = true;
			frontSprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			
			highlightGO.SetActive (false);
			
			trashAble = true;
		}
	}
}
