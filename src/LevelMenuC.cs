using UnityEngine;

/// <summary>
/// The bar shown over a level, with its edit and share buttons and an extra panel.
/// </summary>
public class LevelMenuC : MonoBehaviour {
	public GameObject bEdit;
	public GameObject bShare;
	public GameObject extras;

	public void hideExtras() {
		extras.SetActive(false);
	}

	public void justAppeared() {
		gameObject.SetActive(true);
		hideExtras();
	}
}
