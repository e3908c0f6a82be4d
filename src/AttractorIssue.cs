/*
 * Draws a particle arc between two points and ties its colour and zap sound to a force value.
 * Start sets up the particle system, then stops it and deactivates the object. turnOn and turnOff
 * switch emission, activity and sound together, guarded by isGoing. setStart and setGoal supply
 * the endpoints that Update reads every frame to reposition each live particle along the line
 * between them, with a sideways bulge.
 */
using UnityEngine;

public class AttractorIssue : MonoBehaviour {
	public ParticleSystem p;
	public ParticleSystem.Particle[] particles;
	public int pLength;
	
	Vector3 endPos;
	Vector3 startPos;
	bool isGoing;
	Color repelColor;
	Color attractColor;
	bool isRepel;
	
	public float forceIs;
	public AudioSource zapSounds;
	
	void Start () {
		endPos = new Vector3(1,1,0);
		
		p = gameObject.GetComponent<ParticleSystem>();
		p.simulationSpace = ParticleSystemSimulationSpace.World;
		attractColor = new Color(116f/255,219f/255,89f/255);
		repelColor = new Color(1,0.3f,0.3f);
		isRepel = false;
		p.startColor = attractColor;
		// GetParticles copies at most 1000 particles into this buffer, so any particles beyond
		// that are not repositioned.
		particles = new ParticleSystem.Particle[1000];
		pLength = p.GetParticles(particles);
		p.Stop();
		isGoing = false;
		gameObject.SetActive(false);
	}
	
	public void setToAttract() {
		// Returning early when the mode is unchanged keeps Clear from wiping live particles on
		// repeated calls.
		if (!isRepel) { return; }
		isRepel = false;
		p.startColor = attractColor;
		p.Clear();
	}
	
	public void setToRepel() {
		if (isRepel) { return; }
		isRepel = true;
		p.startColor = repelColor;
		p.Clear();
	}
	
	public void setForce(float forceIs) {
		// The sign picks the colour and the magnitude sets the strength. A force of -0.05 gives
		// 0.05/0.1 = 0.5, so the volume is 0.0975 and the attract colour gets alpha 0.5; beyond
		// ±0.1 the strength caps at 1.
		if (forceIs < 0f) {
			float soundStrength = -forceIs/0.1f;
			if (soundStrength > 1f) { soundStrength = 1f; }
			zapSounds.volume = soundStrength * 0.195f;
			p.startColor= new Color(attractColor.r, attractColor.g, attractColor.b,soundStrength);
		} else {
			float soundStrength = forceIs/0.1f;
			if (soundStrength > 1f) { soundStrength = 1f; }
			zapSounds.volume = soundStrength * 0.195f;
			p.startColor = new Color(repelColor.r,repelColor.g,repelColor.b,soundStrength);
		}
	}
	
	public void turnOn() {
		if (isGoing) { return; }
		isGoing = true;
		p.Play();
		gameObject.SetActive(true);
		zapSounds.Play();
	}
	
	public void turnOff() {
		if (!isGoing) { return; }
		isGoing = false;
		p.Stop();
		gameObject.SetActive(false);
		zapSounds.Pause();
	}
	
	public void setGoal(Vector3 newGoal) {
		endPos = newGoal;
	}
	
	public void setStart(Vector3 newStart) {
		startPos = newStart;
		gameObject.transform.position = newStart; //this way the zaps stay near the atoms
	}
	
	// Update is called once per frame
	void Update () {
		
		
		pLength = p.GetParticles(particles);
		
		float xDist = endPos.x - startPos.x;
		float yDist = endPos.y - startPos.y;
		float angleIs = Mathf.Atan2(yDist, xDist);
		
		float totalLength = Mathf.Sqrt(xDist*xDist+yDist*yDist);
		float maxDist = 0.5f; //wiggle
		// Caps the sideways bulge at the arc's own length, so short arcs stay narrow.
		if (totalLength < maxDist) { maxDist = totalLength; }
		
		float sinIs = Mathf.Sin (angleIs);
		float cosIs = Mathf.Cos (angleIs);
		
		for (int i=0; i<pLength; i++) {
			// Seeds above 100 are redrawn into 0..100, so the offset lies in [-maxDist, maxDist];
			// seed 75 with maxDist 0.5 gives 0.25.
			if (particles[i].randomSeed > 100) {
				particles[i].randomSeed = (uint)Mathf.RoundToInt(Random.value*100);
			}
			float offsetIs = (particles[i].randomSeed/50f-1)*maxDist;
			// A ratio of 0 puts the particle at startPos and 1 at endPos. sin(position*PI) makes
			// the bulge zero at both ends and largest midway, and (sinIs, -cosIs) pushes it
			// perpendicular to the line.
			float position = particles[i].lifetime / particles[i].startLifetime;
			float wiggleX = offsetIs*Mathf.Sin (position*Mathf.PI);
			
			float newX = startPos.x*(1-position)+endPos.x*position + sinIs * wiggleX;
			float newY = startPos.y*(1-position)+endPos.y*position - cosIs * wiggleX;
			particles[i].position = new Vector3(newX, newY, 0);
			
		}
		p.SetParticles(particles, pLength);
	}
}
