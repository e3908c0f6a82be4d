/*
 * A palette button for the level editor: setIt binds it to a GameLoop and a tile code, then writes
 * that code's display name from findText into the child TextMesh named "WhoText". Clicking the
 * button copies the code into the GameLoop's currentlyAdding, so the last button clicked decides
 * what is added next. gl must be set, by setIt or in the scene, before the first click.
 */
using UnityEngine;

public class EditButton : MonoBehaviour
{
	public GameLoop gl;
	/// <summary>
	/// Tile code this button stands for; findText uses the same numbering to produce a label.
	/// </summary>
	public int myValue;
	public string myText;

	/// <summary>
	/// Unity calls this when the object's collider is clicked. Each click overwrites
	/// currentlyAdding, so clicking several buttons keeps only the latest code.
	/// </summary>
	void OnMouseDown ()
	{
		gl.currentlyAdding = myValue;
		
		Debug.Log ("My value");
	}

	/// <summary>
	/// Both arguments are stored before the label lookup, since findText is passed the code just
	/// stored in myValue.
	/// </summary>
	public void setIt (int goToValue, GameLoop glIs)
	{
		gl = glIs;
		
		myValue = goToValue;

		// Only the child TextMesh gets the name; the myText field is not set here.
		TextMesh whoText = this.gameObject.transform.FindChild ("WhoText").gameObject.GetComponent<TextMesh> ();
				
		// If findText does not list the code, it returns an empty string, so the button shows no
		// name.
		whoText.text = findText (myValue);
	
		
	}

	/// <summary>
	/// A linear chain of equality tests from tile code to label: for example, 33 gives "GunD" and
	/// 145 gives "STM_D". Each test matches one distinct value, so the order of the blocks (130 to
	/// 141 placed after 142 to 157) has no effect. Codes in the gaps, such as 25 to 29, 42 to 49 or
	/// 54 to 59, and any negative code fall through to the empty string.
	/// </summary>
	private string findText (int forVal)
	{
		if (forVal == 0) {
			return "nothing";			
		}
	
		if (forVal == 1) {
			return "Wall";			
		}
	
		if (forVal == 2) {
			return "Goal";			
		}
	
		if (forVal == 3) {
			return "Spikes";			
		}
	
		if (forVal == 4) {
			return "Player(0)";			
		}
	
		if (forVal == 5) {
			return "Player(1)";			
		}
	
		if (forVal == 6) {
			return "Proton(0)";			
		}
	
		if (forVal == 7) {
			return "Proton(1)";			
		}
	
		if (forVal == 8) {
			return "MProton(0)";			
		}
	
		if (forVal == 9) {
			return "MProton(1)";			
		}
	
		if (forVal == 10) {
			return "V3";			
		}
	
		if (forVal == 11) {
			return "V2";			
		}
	
		if (forVal == 12) {
			return "V1";			
		}
	
		if (forVal == 13) {
			return "H3";			
		}
	
		if (forVal == 14) {
			return "H2";			
		}
	
		if (forVal == 15) {
			return "H1";			
		}
	
		if (forVal == 16) {
			return "V3t";			
		}
	
		if (forVal == 17) {
			return "V2t";			
		}
	
		if (forVal == 18) {
			return "V1t";			
		}
	
		if (forVal == 19) {
			return "H3t";			
		}
	
		if (forVal == 20) {
			return "H2t";			
		}
	
		if (forVal == 21) {
			return "H1t";			
		}
	
		if (forVal == 22) {
			return "Laser3";			
		}
	
		if (forVal == 23) {
			return "Laser2";			
		}
	
		if (forVal == 24) {
			return "Laser1";			
		}
		if (forVal == 30) {
			return "GunR";			
		}
	
		if (forVal == 31) {
			return "GunU";			
		}
	
		if (forVal == 32) {
			return "GunL";			
		}
	
		if (forVal == 33) {
			return "GunD";			
		}
			
		if (forVal == 34) {
			return "GunRt";			
		}
	
		if (forVal == 35) {
			return "GunUt";			
		}
	
		if (forVal == 36) {
			return "GunLt";			
		}
	
		if (forVal == 37) {
			return "GunDt";			
		}			
		if (forVal == 38) {
			return "GunRT";			
		}
	
		if (forVal == 39) {
			return "GunUT";			
		}
	
		if (forVal == 40) {
			return "GunLT";			
		}
	
		if (forVal == 41) {
			return "GunDT";			
		}
			
	
		if (forVal == 142) {
			return "STM_R";			
		}
	
		if (forVal == 143) {
			return "STM_U";			
		}
	
		if (forVal == 144) {
			return "STM_L";			
		}
	
		if (forVal == 145) {
			return "STM_D";			
		}
				
		if (forVal == 146) {
			return "stm_r";			
		}
	
		if (forVal == 147) {
			return "stm_u";			
		}
	
		if (forVal == 148) {
			return "stm_l";			
		}
	
		if (forVal == 149) {
			return "stm_d";			
		}
						
		if (forVal == 150) {
			return "-STM_R";			
		}
	
		if (forVal == 151) {
			return "-STM_U";			
		}
	
		if (forVal == 152) {
			return "-STM_L";			
		}
	
		if (forVal == 153) {
			return "-STM_D";			
		}
							
		if (forVal == 154) {
			return "-stm_r";			
		}
	
		if (forVal == 155) {
			return "-stm_u";			
		}
	
		if (forVal == 156) {
			return "-stm_l";			
		}
	
		if (forVal == 157) {
			return "-stm_d";			
		}	
					
						
		if (forVal == 130) {
			return "MGunR";			
		}
	
		if (forVal == 131) {
			return "MGunU";			
		}
	
		if (forVal == 132) {
			return "MGunL";			
		}
	
		if (forVal == 133) {
			return "MGunD";			
		}
			
		if (forVal == 134) {
			return "MGunRt";			
		}
	
		if (forVal == 135) {
			return "MGunUt";			
		}
	
		if (forVal == 136) {
			return "MGunLt";			
		}
	
		if (forVal == 137) {
			return "MGunDt";			
		}			
		if (forVal == 138) {
			return "MGunRT";			
		}
	
		if (forVal == 139) {
			return "MGunUT";			
		}
	
		if (forVal == 140) {
			return "MGunLT";			
		}
	
		if (forVal == 141) {
			return "MGunDT";			
		}
							
		
		if (forVal == 50) {
			return "SwitchAPerm";			
		}
	
		if (forVal == 51) {
			return "SwitchATemp";			
		}

	
		if (forVal == 52) {
			return "WallAOff";			
		}
		
		if (forVal == 53) {
			return "WallAOn";			
		}
		
		if (forVal == 60) {
			return "Flame";			
		}
		
		if (forVal == 61) {
			return "Flamet";			
		}
		
		if (forVal == 62) {
			return "FlameT";			
		}
		
		if (forVal == 70) {
			return "Spike";			
		}
		
		if (forVal == 71) {
			return "Spiket";			
		}
		
		if (forVal == 72) {
			return "SpikeT";			
		}
		
		if (forVal == 80) {
			return "WallSR";			
		}
		
		if (forVal == 81) {
			return "WallSD";			
		}
			
		if (forVal == 82) {
			return "WallSL";			
		}
		
		if (forVal == 83) {
			return "WallSU";			
		}
		
		if (forVal == 84) {
			return "WallMR";			
		}
		
		if (forVal == 85) {
			return "WallMD";			
		}
			
		if (forVal == 86) {
			return "WallML";			
		}
		
		if (forVal == 87) {
			return "WallMU";			
		}
	
		if (forVal == 90) {
			return "Laser1B";			
		}
	
		if (forVal == 91) {
			return "Laser2B";			
		}
	
		if (forVal == 92) {
			return "Laser3B";			
		}
	
		// Fallback for every code not matched above.
		return string.Empty;
	}



	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
