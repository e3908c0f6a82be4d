/*
 * Moves one fired particle across the level grid. setIt places it on a cell, sets its velocity and
 * shows the electron or muon child. Each Update then bends the velocity toward qualifying nuclei
 * from gl.quickNArray, advances the grid position and maps it to world space. The particle is
 * handed to GameLoop.snatchElectron when it touches a Wall collider, leaves the grid, or enters a
 * cell whose currentInfo value is 1, or 53 or 52 while the matching switch layer is active.
 */
using UnityEngine;

public class ElectronMoving : MonoBehaviour {

	public Vector2 myVel;
	public Vector2 myPos;
	private GameLoop gl;
	public bool isMuon;
	
	public void setIt(int spotX, int spotY, float dirX, float dirY,GameLoop theGL, bool isM) {
		gl = theGL;
		isMuon = isM;
		myPos = new Vector2(spotX, spotY);
		float theSize = 0.6666667f;
		float baseX = Constants.kMinXBoard;
		float baseY = Constants.kMinYBoard;
		// Grid to world: the cell centre is (index + 0.5) cells of 2/3 unit from the board
		// minimum, so cell (3,0) sits at x = kMinXBoard + 2.33; Update repeats the same formula
		// and the two must stay in step.
		this.gameObject.transform.localPosition = new Vector3((myPos.x+.5f)*theSize + baseX, (myPos.y+.5f)*theSize + baseY, -.29f);
		float myV = 0.05f;
		dirX *= myV; dirY *= myV;
		// The direction components are scaled to 0.05, which is also the speed cap applied in
		// findForceOnMe.
		myVel = new Vector2(dirX, dirY);
		
		this.gameObject.transform.FindChild("electronMoving").gameObject.SetActive(!isMuon);
		this.gameObject.transform.FindChild("muonMoving").gameObject.SetActive(isMuon);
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
			// Only unbound nuclei holding no electron, or bound nuclei whose partner holds exactly
			// one, attract; boundTo is only read when isBoundToNull is false.
			if((thisN.isBoundToNull && thisN.electronCount == 0) || (!(thisN.isBoundToNull) && thisN.boundTo.electronCount == 1)) { 
				// The pull point is half a cell below and left of the nucleus's myPos.
				distX = myPos.x - (thisN.myPos.x-0.5f);
				distY = myPos.y - (thisN.myPos.y-0.5f);
				distDist = distX*distX + distY*distY;
				// A squared distance under 4 limits the pull to nuclei within 2 cells.
				if(distDist < 4) {
					totDist = Mathf.Sqrt(distDist);
					// A negative theQ pulls inward; multiplied by distX it gives a magnitude of
					// 0.005/d², so at d = 1 the velocity gains 0.005 toward the nucleus, and bound
					// nuclei give half that.
					theQ = -.005f/distDist/totDist;
					if(!(thisN.isBoundToNull)) { theQ *= .5f; }
					forceX += distX * theQ; forceY += distY*theQ;
				}
			}
		}
		myVel.x += forceX; myVel.y += forceY;
		// Speed is capped at 0.05 by rescaling, keeping the direction: (0.06, 0.08) has magnitude
		// 0.1 and becomes (0.03, 0.04).
		float totSpeed = myVel.magnitude;
		if(totSpeed > .05f) {
			myVel.x *= .05f / totSpeed; myVel.y *= .05f / totSpeed;
		}
	}

	void Update () {
		findForceOnMe();
		// Velocity is measured per 1/30 s, so the capped speed 0.05 moves 1.5 cells per second.
		myPos.x += myVel.x*Time.deltaTime * 30f;
		myPos.y += myVel.y*Time.deltaTime * 30f;
		float theSize = 0.6666667f;
		float baseX = Constants.kMinXBoard;
		float baseY = Constants.kMinYBoard;
		this.gameObject.transform.localPosition = new Vector3((myPos.x+.5f)*theSize + baseX, (myPos.y+.5f)*theSize + baseY, -.29f);
		bool shouldSnatch = false;
		// Rounding picks the nearest cell; positions off the grid are removed before currentInfo
		// is read, which keeps the row-major index xPos + yPos * kWidth in range.
		int xPos = Mathf.RoundToInt(myPos.x); int yPos = Mathf.RoundToInt(myPos.y);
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
