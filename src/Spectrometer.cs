using UnityEngine;

public class Spectrometer : MonoBehaviour
{
    public SpriteRenderer b0, b1, b2, b3, b4, b5, b6;
    public int myStyle;
    public Color onWhite, offWhite, onBack, offBack;
    private int shownAs = -1;

    public void displayAsItIs(int howBigMolecule)
    {
        // Colours are set only when the molecule size changes. The bars show as off when the size
        // matches myStyle and on otherwise.
        if (shownAs == howBigMolecule) { return; }
        shownAs = howBigMolecule;
        if (howBigMolecule != myStyle)
        {
            b0.color = onBack;
            b1.color = onWhite;
            b2.color = onWhite;
            b3.color = onWhite;
            b4.color = onWhite;
            b5.color = onWhite;
            b6.color = onWhite;
        }
        else
        {
            b0.color = offBack;
            b1.color = offWhite;
            b2.color = offWhite;
            b3.color = offWhite;
            b4.color = offWhite;
            b5.color = offWhite;
            b6.color = offWhite;
        }
    }
}
