using UnityEngine;

public class NPCNucleus : MonoBehaviour {
	public GameLoop gl;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Triggers are received but cause no reaction.
	/// </summary>
	void OnTriggerEnter2D(Collider2D Bam)
	{
	}
	void OnTriggerStay2D(Collider2D Bam)
	{
	}
}
