/*
 * Holds the strength a sphere's touch passes to GameLoop.fireLaser.
 */
using UnityEngine;

public class Laser : MonoBehaviour {
	
	public int strength;
}
