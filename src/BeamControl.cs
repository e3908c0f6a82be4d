using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows each laser shot: a SingleBeam sweeping across the screen, oldest first in the list, and
/// the pulse lit in the same colour.
/// </summary>
public class BeamControl : MonoBehaviour {
	public ThePulse thePulse;

	private List<SingleBeam> beams = new List<SingleBeam>();

	public void addV(bool full) {
		addBeam("BonusUI/SingleBeamV", full);
		thePulse.lightIt(1, full);
	}

	public void addO(bool full) {
		addBeam("BonusUI/SingleBeamO", full);
		thePulse.lightIt(2, full);
	}

	void addBeam(string prefabName, bool full) {
		GameObject beamIs = (GameObject)Instantiate(Resources.Load(prefabName));
		SingleBeam sb = beamIs.GetComponent<SingleBeam>();
		sb.setIt(this, full);
		beams.Add(sb);
	}

	void Update() {
		// A copy, since a beam that has left the screen removes the oldest from the list.
		SingleBeam[] moving = beams.ToArray();
		for (int i = 0; i < moving.Length; i++) {
			moving[i].ForceUpdate();
		}
		if (beams.Count > 0) {
			beams[beams.Count-1].shrinkToScreen();
		}
	}

	public void killOldest() {
		if (beams.Count == 0) { return; }
		Destroy(beams[0].gameObject);
		beams.RemoveAt(0);
	}
}
