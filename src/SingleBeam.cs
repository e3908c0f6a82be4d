/*
 * Moves one beam segment in a 720-unit-high screen space. setIt parents it under BeamControl at
 * the right edge, and each ForceUpdate steps it 100 units left. Once it is fully past the left
 * edge, the controller is told to remove its oldest beam.
 */
using UnityEngine;

public class SingleBeam : MonoBehaviour {
	
	public BeamControl bc;
	
	public UITexture myTexture;
	private float myX;
	
	private int widHalf;
	
	private int myTextureWid;
	
	public void setIt(BeamControl bcIs,  bool fullS){
		
		// Screen width in units where the height is 720: 1920x1080 gives 1280, so widHalf is 640.
		int	scaledWidth = Mathf.RoundToInt(Screen.width * 720f/ Screen.height);
		
		bc = bcIs;
		
		widHalf = Mathf.CeilToInt(0.5f * scaledWidth);
		
		myX = widHalf;
		
		transform.parent = bc.gameObject.transform;
		
		transform.localScale = new Vector3(1f,1f,1f);
		
		transform.localPosition = new Vector3(myX, 0f, transform.localPosition.z);
		
		if(fullS){
			
			myTexture.color = new Color(1f,1f,1f, 173f/255f);
		}else{
			myTexture.color = new Color(1f,1f,1f, 100f/255f);
		}
		
		
		myTexture.width = 900;
		myTextureWid = 900;
	}
	
	public void ForceUpdate () {
		myX -= 100f;
		
		transform.localPosition = new Vector3(myX, 
				transform.localPosition.y, transform.localPosition.z);
	
	   // The segment counts as gone only when its right end, plus a 200 margin, is past the left
	   // edge.
	   if((myX + myTextureWid + 200f) < -widHalf){
			
			bc.killOldest();
		}
	}
	
	public void shrinkToScreen(){
		
		if(myX + 900f > widHalf){
			
			// Trims the texture so its right end stops at the screen edge, plus 2 units of
			// overlap. Example: myX 540 and widHalf 640 give width 102.
			myTexture.width = Mathf.CeilToInt(widHalf - myX) + 2;
			myTextureWid = myTexture.width;
		}
		
	}
	
}
