using UnityEngine;

/// <summary>
/// Plays the game's sounds, one AudioSource each. While fakeMuted is set nothing plays.
/// </summary>
public class AudioController : MonoBehaviour {
	public bool fakeMuted;

	public AudioSource buttonSound;
	public AudioSource electronGotSound;
	public AudioSource electronGotOtherSound;
	public AudioSource tokenGotSound;
	public AudioSource violetSound;
	public AudioSource orangeSound;
	public AudioSource switchFlippedSound;
	public AudioSource switchFlippedAllSound;
	public AudioSource wonSound;
	public AudioSource diedSound;
	public AudioSource wallSound;
	public AudioSource spikesSound;
	public AudioSource pChewSound;
	public AudioSource appearSound;
	public AudioSource moleculeMadeSound;
	public AudioSource moleculeDestroyedSound;
	public AudioSource filterSound;
	public AudioSource electronShotSound;
	public AudioSource whooshSound;

	void playIt(AudioSource theSound) {
		if (fakeMuted || theSound == null) { return; }
		theSound.Play();
	}

	public void playButton() { playIt(buttonSound); }

	/// <summary>
	/// The player's catch has its own sound; any other nucleus's catch plays the other one.
	/// </summary>
	public void playElectronGot(bool forPlayer) {
		if (forPlayer) {
			playIt(electronGotSound);
		} else {
			playIt(electronGotOtherSound);
		}
	}

	public void playTokenGot() { playIt(tokenGotSound); }
	public void playViolet() { playIt(violetSound); }
	public void playOrange() { playIt(orangeSound); }
	public void playSwitchFlipped() { playIt(switchFlippedSound); }
	public void playSwitchFlippedAll() { playIt(switchFlippedAllSound); }
	public void playWon() { playIt(wonSound); }
	public void playDied() { playIt(diedSound); }
	public void playWall() { playIt(wallSound); }
	public void playSpikes() { playIt(spikesSound); }
	public void playPChew() { playIt(pChewSound); }
	public void playAppear() { playIt(appearSound); }
	public void playMoleculeMade() { playIt(moleculeMadeSound); }
	public void playMoleculeDestroyed() { playIt(moleculeDestroyedSound); }
	public void playFilter() { playIt(filterSound); }
	public void playElectronShot() { playIt(electronShotSound); }

	public void startWoosh() {
		if (fakeMuted || whooshSound == null) { return; }
		whooshSound.loop = true;
		whooshSound.Play();
	}

	public void stopWhoosh() {
		if (whooshSound == null) { return; }
		whooshSound.Pause();
	}
}
