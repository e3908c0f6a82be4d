using UnityEngine;

public class Instruction : MonoBehaviour {

  /// <summary>
  /// Holds the game loop reference; this class never reads it.
  /// </summary>
  public GameLoop gl; 

	// Use this for initialization
	void Start () {
	  
	}
}
