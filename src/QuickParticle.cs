using UnityEngine;

/// <summary>
/// Sparks where the player rubs a wall: each activateMe restarts the particles and keeps the
/// object shown for one particle lifetime, after which it hides.
/// </summary>
public class QuickParticle : MonoBehaviour {
	public ParticleSystem p;

	private float timeLeft;

	public void activateMe() {
		if (p == null) { p = gameObject.GetComponent<ParticleSystem>(); }
		gameObject.SetActive(true);
		p.Clear();
		p.Play();
		timeLeft = p.startLifetime;
	}

	void Update() {
		if (timeLeft <= 0f) { return; }
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f) {
			gameObject.SetActive(false);
		}
	}
}
