/*
 * On start, enables the mouse variant and disables the finger variant; either reference may be
 * unset.
 */
using UnityEngine;


public class mouseVsFinger : MonoBehaviour {
	
	public GameObject withMouse;
	public GameObject withFinger;
	
	// Use this for initialization
	void Start () {
		if(withMouse != null){
			withMouse.SetActive(true);
		}
		if(withFinger != null){
			withFinger.SetActive(false);
		}
	}
}
