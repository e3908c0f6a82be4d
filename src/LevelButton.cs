using UnityEngine;

public class LevelButton : MonoBehaviour {
	/// <summary>
	/// Level index this button leads to; defaults to level 0.
	/// </summary>
	public int levelTo = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	public void setTo(int lev){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
