using UnityEngine;

public class CharacterApproach : MonoBehaviour {
	public GameObject theCharacter;
	public GameObject theText;
	// Use this for initialization
	void Start () {
	
		// Over 4 seconds, grows the character to full size and slides the text into place.
		iTween.ScaleTo(theCharacter, new Vector3(1,1,1),4);
		iTween.MoveTo(theText, new Vector3(-0.44f,-0.3f,-7),4);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
