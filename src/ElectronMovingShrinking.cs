/*
 * Moves one fired particle across the level grid in the same way as ElectronMoving, while its
 * uniform scale shrinks from startingSize at 0.3 per second; once it reaches 0.2 the particle is
 * handed to GameLoop.snatchElectron. Each Update first bends the velocity toward qualifying nuclei
 * in gl.quickNArray, then shrinks, moves and maps the grid position to world space. Finally it
 * removes the particle if it has left the grid or entered a cell whose currentInfo value is 1, or
 * 53 or 52 while the matching switch layer is active.
 */
using UnityEngine;

public class ElectronMovingShrinking : MonoBehaviour {

	public Vector2 myVel;
	public Vector2 myPos;
	private GameLoop gl;
	public bool isMuon;
	private float currSize;
	
	public void setIt(int spotX, int spotY, float dirX, float dirY,GameLoop theGL, bool isM, float startingSize) {
		gl = theGL;
		isMuon = isM;
		myPos = new Vector2(spotX, spotY);
		float theSize = 0.6666667f;
		float baseX = Constants.kMinXBoard;
		float baseY = Constants.kMinYBoard;
		// Grid to world: (index + 0.5) cells of 2/3 unit from the board minimum, matching the
		// placement done every Update.
		this.gameObject.transform.localPosition = new Vector3((myPos.x+.5f)*theSize + baseX, (myPos.y+.5f)*theSize + baseY, -.29f);
		float myV = 0.05f;
		dirX *= myV; dirY *= myV;
		myVel = new Vector2(dirX, dirY);
		
		this.gameObject.transform.FindChild("electronMoving").gameObject.SetActive(!isMuon);
		this.gameObject.transform.FindChild("muonMoving").gameObject.SetActive(isMuon);
		// currSize must be set before setSize, which copies it into all three scale axes.
		currSize = startingSize;
		setSize();
	}
	
	void setSize() {
		this.gameObject.transform.localScale = new Vector3(currSize,currSize,currSize);
	}

	void Start () {
		
	}
	void OnCollisionEnter2D(Collision2D Bam) {
		if(Bam.gameObject.tag == "Wall") { gl.snatchElectron(this.gameObject); }
	}
	void findForceOnMe() {
		//first find the force 
		int N = gl.quickNArray.Length;
		Nucleus thisN;
		float forceX = 0f; float forceY = 0f;float theQ;
		float distX = 0f; float distY = 0f;float distDist = 0f; float totDist = 0f;
		for(int i = 0; i < N; i++) {
			thisN = gl.quickNArray[i];
			// Attracting nuclei are unbound ones with no electron, or bound ones whose partner
			// holds exactly one; boundTo is only read when isBoundToNull is false.
			if((thisN.isBoundToNull && thisN.electronCount == 0) || (!(thisN.isBoundToNull) && thisN.boundTo.electronCount == 1)) { 
				distX = myPos.x - (thisN.myPos.x-0.5f);
				distY = myPos.y - (thisN.myPos.y-0.5f);
				distDist = distX*distX + distY*distY;
				// Only nuclei within 2 cells pull, measured to a point half a cell below and left
				// of their myPos.
				if(distDist < 4) {
					totDist = Mathf.Sqrt(distDist);
					// The pull has magnitude 0.005/d² toward the nucleus, halved for bound nuclei:
					// at d = 1.5 the velocity gains about 0.0022.
					theQ = -.005f/distDist/totDist;
					if(!(thisN.isBoundToNull)) { theQ *= .5f; }
					forceX += distX * theQ; forceY += distY*theQ;
				}
			}
		}
		myVel.x += forceX; myVel.y += forceY;
		float totSpeed = myVel.magnitude;
		// The speed is capped at 0.05 by rescaling, keeping the direction.
		if(totSpeed > .05f) {
			myVel.x *= .05f / totSpeed; myVel.y *= .05f / totSpeed;
		}
	}

	void Update () {
		findForceOnMe();
		// The shrink is time-based: starting at size 1, the particle lasts (1 - 0.2) / 0.3 ≈ 2.67
		// seconds.
		currSize -= Time.deltaTime * .3f;
		if(currSize <= .2f) {
			gl.snatchElectron(this.gameObject);
			// Returning here stops the removed particle from being scaled, moved or checked again
			// this frame.
			return;
		}
		setSize();
		// Velocity is measured per 1/30 s, so the top speed 0.05 gives 1.5 cells per second.
		myPos.x += myVel.x*Time.deltaTime * 30f;
		myPos.y += myVel.y*Time.deltaTime * 30f;
		float theSize = 0.6666667f;
		float baseX = Constants.kMinXBoard;
		float baseY = Constants.kMinYBoard;
		this.gameObject.transform.localPosition = new Vector3((myPos.x+.5f)*theSize + baseX, (myPos.y+.5f)*theSize + baseY, -.29f);
		bool shouldSnatch = false;
		int xPos = Mathf.RoundToInt(myPos.x); int yPos = Mathf.RoundToInt(myPos.y);
		// Off-grid positions are removed before currentInfo is indexed row-major, which keeps the
		// index in range.
		if(xPos < 0 || yPos < 0 || xPos >= Constants.kWidth || yPos >= Constants.kHeight) { shouldSnatch = true; }
		else {
			int info = gl.ld.currentInfo[xPos + yPos * Constants.kWidth];
			if(info == 1) { shouldSnatch = true;}
			else if(info == 53 && gl.SwitchAOnLayer.activeSelf) { shouldSnatch = true; }
			else if(info == 52 && gl.SwitchAOffLayer.activeSelf) { shouldSnatch = true; }
		}
		if(shouldSnatch) { gl.snatchElectron(this.gameObject); };
	}
}
