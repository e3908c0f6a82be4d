using UnityEngine;

/// <summary>
/// Codes 142-157: keeps its cell and settings as ElectronGun.setIt does.
/// </summary>
public class STM : MonoBehaviour {
	public int spotX;
	public int spotY;
	public int timeShift;
	public int extraInfo;
	public float angle;

	public void setIt(int atX, int atY, LevelDrawing theLD, int timeS, int extraInfoIs, float angleIs) {
		spotX = atX; spotY = atY;
		timeShift = timeS;
		extraInfo = extraInfoIs;
		angle = angleIs;
	}
}
