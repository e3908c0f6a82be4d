/*
 * Keeps a trash on/off flag, shows whichever label matches it, and reports each toggle to
 * MinMaker.
 */
using UnityEngine;

public class TrashControl : MonoBehaviour {
    public GameObject trashLabel;
    public GameObject untrashLabel;
    public MinMaker mm;
    private bool trashOn;

    public void trashToggle() {
        trashOn = !trashOn;
        trashLabel.SetActive(!trashOn);
        untrashLabel.SetActive(trashOn);
        mm.trashToggle(trashOn);
    }

    /// <summary>
    /// Unlike trashToggle, this resets the flag and labels without telling mm.
    /// </summary>
    public void turnOff() {
        trashOn = false;
        trashLabel.SetActive(!trashOn);
        untrashLabel.SetActive(trashOn);
    }

    public bool isOn() {
        return trashOn;
    }
}
