/*
 * Shows an overlay fully opaque, holds it for 30 frames, then fades the alpha of the label and
 * sprite together and deactivates the object.
 */
using UnityEngine;

public class UnlockedScreen : MonoBehaviour {

    private float colorDiff = .03f;
    public UILabel labelIs;
    public UISprite spriteIs;
    private float colorIs;
    private Color currColor;
    private int timeLeft;
    // Use this for initialization
    public void showMe () {
        colorIs = 1;
        // The color is set before activation, so the first visible frame is opaque.
        setColor();
        timeLeft = 30;
        gameObject.SetActive(true);
	}

    private void setColor() {
        currColor = new Color(1,1,1,colorIs);
        labelIs.color = currColor;
        spriteIs.color = currColor;
    }

    private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
        if (timeLeft > 0) {
            timeLeft--;
        } else if (colorIs > 0) {
            // With a step of .03, alpha is about .01 after 33 steps and drops below zero on the
            // 34th, so the object hides on the next frame.
            colorIs -= colorDiff;
            setColor();
        } else {
            gameObject.SetActive(false);
        }
	}
}
