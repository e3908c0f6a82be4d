using UnityEngine;

public class LaserButton : MonoBehaviour {
	public int strength;
	private float lockTimeLeft;
	private bool impotent;

	// Use this for initialization
	void Start () {
		this.gameObject.transform.FindChild("on").gameObject.SetActive(false);
		this.gameObject.transform.FindChild("off").gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Returns true only for the first strike; further strikes return false for 2 seconds.
	/// </summary>
	public bool strikeIt() {
		if(!impotent) {
			impotent = true;
			lockTimeLeft = 2f;
			this.gameObject.transform.FindChild("on").gameObject.SetActive(true);
			this.gameObject.transform.FindChild("off").gameObject.SetActive(false);
			return true;
		}
		return false;
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps counting below zero while idle, so the first strike always succeeds; the indicator
		// is put back once, when the lock ends.
		lockTimeLeft -= Time.deltaTime;
		if(lockTimeLeft <= 0 && impotent) {
			impotent = false;
			this.gameObject.transform.FindChild("on").gameObject.SetActive(false);
			this.gameObject.transform.FindChild("off").gameObject.SetActive(true);
		}
	}
}
