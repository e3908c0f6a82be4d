using UnityEngine;

public class shadowWiggle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Eased full turn every 4.55 s, slowing at each end of the turn.
		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,360), "islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 4.55f, "looptype", iTween.LoopType.loop));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
