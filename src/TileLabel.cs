/*
 * Acts as one grid cell in the editor: input events go to EditorControl with the cell's myX and
 * myY or its GameObject, and the editor shows or hides the cell by recoloring its sprite and
 * texture.
 */
using UnityEngine;

public class TileLabel : MonoBehaviour {
    public int whatAmINow;
    public UISprite mySprite;
    public UITexture myTexture;
    public int myX;
    public int myY;
    public EditorControl theEC;

    public void hitMeHover() {
        
        Debug.Log("hovered");
        // Hover only counts while mdown is set, so dragging reaches hitMe for every cell crossed.
        if (theEC.mdown) {
            theEC.hitMe(myX, myY);
        }
    }
    public void hitMeClick() {
        Debug.Log("Hit");
        theEC.hitMe(myX, myY);
    }

    public void hoverMe() {
        theEC.hoverMe(gameObject);
    }

    public void unhoverMe() {
        theEC.unhoverMe(gameObject);
    }
    public void hideAll() {
        mySprite.color = Color.clear;
        myTexture.color = Color.clear;
    }
    public void showSprite() {
        mySprite.color = Color.white;
    }
    public void hideSprite() {
        mySprite.color = Color.clear;
    }

    private Color randCol() {
        // Each channel falls in [0.9, 1.0).
        return new Color(Random.value*.1f+.9f, Random.value * .1f + .9f, Random.value * .1f + .9f);
    }

    public void showTexture() {
        // The multiplication is integer before the float division, so myX = 2 gives 92 / 1023 ≈
        // 0.09.
        float x0 = myX * 46 / 1023f;
        float y0 = myY * 46 / 768f;
        myTexture.color = randCol();
        float xw = 1;
        float yh = 1;
        myTexture.uvRect = new Rect(x0,y0,xw,yh);
    }
    public void hideTexture() {
        myTexture.color = Color.clear;
    }
}
