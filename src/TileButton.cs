/*
 * Sends a button press to the editor, passing this button's stored number.
 */
using UnityEngine;

public class TileButton : MonoBehaviour {
    public int whatAmINow;
    public EditorControl theEC;

    public void hitMe() {
        theEC.chooseMe(whatAmINow);
    }
}
