/*
 * Turns keyboard, on-screen button and pointer input into a walking force stored on the Nucleus of
 * the same object. UpdateYeah is not a Unity message, so other code must call it each frame. A
 * held pointer steers toward a target point, and any direction key held replaces that steering.
 * The result goes into savedWalkingForce; the rigidbody itself is only touched to damp velocity
 * near the target.
 */
using UnityEngine;

public class WalkingAround : MonoBehaviour {

private Rigidbody2D theRB;
public Camera camera;
private Nucleus myN;
public GameLoop gl;
bool leftDown;
bool rightDown;
bool upDown;
bool downDown;

/// <summary>
/// Set by the Hit and UnHit pairs and combined with the keys in UpdateYeah.
/// </summary>
bool leftButtonDown;
bool rightButtonDown;
bool upButtonDown;
bool downButtonDown;

/// <summary>
/// Pointer tile and nucleus position captured when a drag starts; (0,0) means not yet captured.
/// </summary>
Vector2 downSpot = new Vector2(0,0);
Vector2 downSpotN = new Vector2(0,0);

float timeInPrevHeld;

/// <summary>
/// Scale applied to pointer movement in control style 1; set to 1 in Start.
/// </summary>
float multIs;
Vector2 tappedSpot;



void Start () {
	theRB = this.gameObject.GetComponent<Rigidbody2D>();
	myN = this.gameObject.GetComponent<Nucleus>();
	
	tappedSpot = new Vector2(0,0);
multIs = 1f;
}



public void leftHit(){
	leftButtonDown = true;
}
public void rightHit(){
	rightButtonDown = true;
}
public void upHit(){
	upButtonDown = true;
}
public void downHit(){
	downButtonDown = true;
}
public void leftUnHit(){
	leftButtonDown = false;
}
public void rightUnHit(){
	rightButtonDown = false;
}
public void upUnHit(){
	upButtonDown = false;
}
public void downUnHit(){
	downButtonDown = false;
}

/// <summary>
/// Doubles the offset from tappedSpot: tapped (1,1) and touched (2,3) give (3,5).
/// </summary>
public Vector2 getDiff(Vector2 currentlyTouched)
{
	//produces a vector from the screen touch to hitSpot.
	float xDif = currentlyTouched.x - tappedSpot.x;
	float yDif = currentlyTouched.y - tappedSpot.y;
	xDif*=2;
	yDif*=2;
	Vector2 newHitSpot = new Vector2(tappedSpot.x+xDif,tappedSpot.y+yDif);
	
	return newHitSpot;
}




public void UpdateYeah () {

	if (myN==null)
	{
		return;
	}
	
	if (!myN.gl.playing)
		return;

	leftDown = (Input.GetKey("a")||Input.GetKey(KeyCode.LeftArrow))||leftButtonDown;
	rightDown = (Input.GetKey("d")||Input.GetKey(KeyCode.RightArrow))||rightButtonDown;
	upDown = (Input.GetKey("w")||Input.GetKey(KeyCode.UpArrow))||upButtonDown;
	downDown = (Input.GetKey("s")||Input.GetKey(KeyCode.DownArrow))||downButtonDown;
	

	
		
		float unitWalk = 1f;
		float diagonalWalk = 0.7071f;
		float powerWalk = 9.25f;
		float xWalk = 0;
		float yWalk = 0;
		float xDif = 0;
		float yDif = 0;
		bool worked = false;
		
		
		// Releasing the pointer or holding B clears the drag anchors and hides the path.
		if (((!myN.gl.isDown))||Input.GetKey(KeyCode.B))
		{
			downSpot.x = 0;
			downSpot.y = 0;
			downSpotN.x = 0;
			downSpotN.y = 0;
			
			tappedSpot.x = 0;
			tappedSpot.y = 0;
			
			timeInPrevHeld = 0;
			myN.gl.hidePath();
		}
		
		
		
		
		if ((myN.gl.isDown)&&(!Input.GetKey(KeyCode.B)))
		{
			timeInPrevHeld+=Time.deltaTime;
			if (myN.gl.controlStyle == 1)
			{
				if (Input.GetMouseButtonDown(0))
					timeInPrevHeld = 0;
				
				if (Input.GetMouseButtonUp(0))
				{
					downSpot.x = 0;
					downSpot.y = 0;
					downSpotN.x = 0;
					downSpotN.y = 0;
					
					tappedSpot.x = 0;
					tappedSpot.y = 0;
					
					myN.gl.hidePath();
				}
				
				
			}
			
			// Control style 1 is a relative drag, and its anchors are captured on the first held
			// frame.
			if (myN.gl.controlStyle == 1)
			{
				if (tappedSpot.x == 0 && tappedSpot.y == 0)
				{
					tappedSpot = Constants.screenToTile(Input.mousePosition);
					tappedSpot.x-= myN.myPos.x;
					tappedSpot.y -= myN.myPos.y;
				}
				if (downSpot.x == 0 && downSpot.y == 0)
				{
					downSpot = Constants.screenToTile(Input.mousePosition);
					downSpotN = new Vector2(myN.myPos.x,myN.myPos.y);
					
					
				}
			}
			
			
			Vector2 currentTileFocus = Constants.screenToTile(Input.mousePosition);

			// The target moves with the pointer from the nucleus's starting spot: downSpot (3,3),
			// downSpotN (5,5) and pointer (4,3) give (6,5); style 0 uses the pointer tile
			// directly.
			float xToSet = multIs*(currentTileFocus.x-downSpot.x) + downSpotN.x;
			float yToSet = multIs*(currentTileFocus.y-downSpot.y) + downSpotN.y;
			
			if (myN.gl.controlStyle == 0)
			{
				xToSet = currentTileFocus.x;
				yToSet = currentTileFocus.y;
			}
			
			Vector2 currentHit = new Vector2(xToSet,yToSet);
				
			xDif = (-xToSet+myN.myPos.x);
			yDif = (-yToSet+myN.myPos.y);
			
			float mag = Mathf.Sqrt(xDif*xDif+yDif*yDif);
			
			if (mag > 0)
			{
				// Unit direction toward the target, scaled down inside 0.75 tiles, so at 0.375 it
				// is half strength.
				xWalk = (-unitWalk)*xDif/mag;
				yWalk = (-unitWalk)*yDif/mag;
				
				if (mag < 0.75f)
				{
					xWalk*=mag/0.75f;
					yWalk*=mag/0.75f;
					
					if (myN.isBoundToNull||myN.boundTo.heatEnergy==0)
					{
						// Damping factor ranges from 0.75 at the target to about 1 at the 0.75
						// edge; it applies only when unbound or bound with zero heat energy.
						float magMult = Mathf.Pow(0.75f,1f-mag/0.75f);
						theRB.velocity = new Vector2(theRB.velocity.x*magMult,theRB.velocity.y*magMult);
					}
				}
				//particle near grabbing mouse
			}
			
			worked = true;
			
			Vector2 tempV = Constants.tileToWorld(currentHit);
			
			myN.gl.showPath(tempV,tempV);

		}
		
		if (!worked)
		{
			myN.gl.hidePath();
		}
		
		float dirX = xWalk;
		float dirY = yWalk;
		
		// Left wins over right and up over down; diagonals use 0.7071 so their length stays about
		// 1.
		if (leftDown)
		{
			if (upDown)
			{
				dirX = -diagonalWalk;
				dirY = diagonalWalk;
			}			
			else if (downDown)
			{
				dirX = -diagonalWalk;
				dirY = -diagonalWalk;
			}
			else
			{
				dirX = -unitWalk;
			}
		}
		else if (rightDown)
		{
			if (upDown)
			{
				dirX = diagonalWalk;
				dirY = diagonalWalk;
			}
			else if (downDown)
			{
				dirX = diagonalWalk;
				dirY = -diagonalWalk;
			}
			else
			{
				dirX = unitWalk;
			}
		}
		else if (upDown)
		{
			dirY = unitWalk;
		}
		else if (downDown)
		{
			dirY = -unitWalk;
		}
		
		
			if (myN.isBoundToNull)
			{
				// Force is 9.25 × direction × 30 × deltaTime, about 9.25 per unit at 30 frames per
				// second.
				myN.savedWalkingForce.x = powerWalk*dirX*30*Time.deltaTime;
				myN.savedWalkingForce.y = powerWalk*dirY*30*Time.deltaTime;
			}
			
		if (!myN.isBoundToNull)
		{
			float angleIs = myN.boundTo.findAngle(new Vector2(0,0),new Vector2(dirX,dirY));
			angleIs-=myN.boundTo.angleIs;
			
			Nucleus opposingOne = myN.boundTo.member2;
			if (opposingOne == myN)
				opposingOne = myN.boundTo.member1;

				myN.savedWalkingForce.x = powerWalk*dirX*30*Time.deltaTime;
				myN.savedWalkingForce.y = powerWalk*dirY*30*Time.deltaTime;
			}

}
}
