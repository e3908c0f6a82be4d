using UnityEngine;

public class NPCWalking : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Called each frame by the owner; it does nothing.
	/// </summary>
	public void UpdateYeah()
	{
	}
}
