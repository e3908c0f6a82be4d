/*
 * Models a bond between two Nucleus objects: it pools their electrons and muons into counts over
 * five levels, tracks the bond's midpoint, angle and length, and applies vibration, heat-driven
 * rotation and burst impulses to the pair. Init must run first; it links both nuclei to this
 * object and moves them to layer 14. Electron changes arrive through addElectron, removeElectron
 * and addEnergy, while UpdateYeah advances timers and reopens the once-per-cycle add gates.
 * findSpot breaks the bond at a length of 1.5625 or more, and destroyIt hands every level's
 * particles back to the nuclei alternately.
 */
using UnityEngine;
using System.Collections.Generic;

public class Molecule : ScriptableObject {
	private int protonCount;
	public float electronCount;
	public float muonCount;

	public Nucleus member1;
	public Nucleus member2;

	private float[] electronStates;
	private float[] muonStates;

	public Vector2 forceIs;

	private Vector2 centerPoint;
	public float angleIs;
	public float lengthIs;

	private bool destroyed;
	private bool electronJustAdded;
	private bool muonJustAdded;

	private float rotationTime;
	private float vibrationTime;


	private float heatCoolDown;
	public int heatEnergy;

	/// <summary>
	/// Level index of each electron added by addElectron, in order; destroyIt reads its tail to
	/// find where surplus electrons sit.
	/// </summary>
	public List<int> lastOnLevel;

	public Molecule()
	{
	
	}

	public void Init(Nucleus memberA1,Nucleus memberA2)
	{
		destroyed = false;
		member1 = memberA1;
		member2 = memberA2;

		member1.gl.ac.playMoleculeMade();

		lastOnLevel = new List<int>();

		member1.gameObject.collider2D.enabled = false;
		member2.gameObject.collider2D.enabled = false;
		
		member1.gameObject.layer = 14;
		member2.gameObject.layer = 14;
		
		member1.gameObject.collider2D.enabled = true;
		member2.gameObject.collider2D.enabled = true;
		member1.unlockDown();
		member2.unlockDown();
		
		member1.boundTo = this;
		member2.boundTo = this;

		member1.isBoundToNull = false;
		member2.isBoundToNull = false;
		
		member1.boundStateJustChanged = 8;
		member2.boundStateJustChanged = 8;

		protonCount = member1.protonCount + member2.protonCount;
		centerPoint = new Vector2(0f,0f);

		findSpot();

		// Totals are split evenly, so 1 and 2 electrons become 1.5 on each nucleus.
		float evenElectrons = member1.electronCount + member2.electronCount;

		float evenMuons = member1.muonCount + member2.muonCount;


		member1.electronCount = 0.5f*evenElectrons;
		member2.electronCount = 0.5f*evenElectrons;

		member1.muonCount = 0.5f*evenMuons;
		member2.muonCount = 0.5f*evenMuons;
		
		electronStates = new float[5];
		muonStates = new float[5];

		forceIs = new Vector2(0f,0f);

		electronJustAdded = false;
		muonJustAdded = false;

		int i;
		for (i=0;i<electronStates.Length;i++)
		{
			electronStates[i] = member1.electronStates[i] + member2.electronStates[i];
		}
		electronCount = member1.electronCount + member2.electronCount;

		for (i=0;i<muonStates.Length;i++)
		{
			muonStates[i] = member1.muonStates[i] + member2.muonStates[i];
		}
		muonCount = member1.muonCount + member2.muonCount;
	}

	public void findSpot()
	{
		centerPoint.x = (0.5f)*(member1.myPos.x+member2.myPos.x);
		centerPoint.y = (0.5f)*(member1.myPos.y+member2.myPos.y);

		// angleIs points from member1 to member2; bursts and rotation use it.
		angleIs = findAngle(member1.myPos,member2.myPos);
		
		float xIs = member1.myPos.x-member2.myPos.x;
		float yIs = member1.myPos.y-member2.myPos.y;
		lengthIs = Mathf.Sqrt(xIs*xIs + yIs*yIs);
		
		if (lengthIs >= 1.5625f)
		{
			destroyIt();
			return;
		}

	}

	/// <summary>
	/// Angle from p1 to p2 in radians, between -π/2 and 3π/2; Atan alone covers only the right
	/// half-plane, so π is added when x is negative. Example: (0,0) to (-1,1) gives -π/4 + π =
	/// 3π/4. Equal points fall into the last branch and give 3π/2.
	/// </summary>
	public float findAngle(Vector2 p1,Vector2 p2)
	{
		float xIs = p2.x-p1.x;
		float yIs = p2.y-p1.y;
		if (xIs > 0)
		{
			return Mathf.Atan(yIs/xIs);
		}
		else if (xIs < 0)
		{
			return Mathf.Atan(yIs/xIs) + Mathf.PI;
		}
		else//xIs == 0
		{
			if (yIs > 0)
				return Mathf.PI/2f;
			else
				return Mathf.PI * 3f/2f;
		}
	}

	public void destroyIt()
	{
		//if the molecule is being destroyed
		if (electronCount > 2)
		{
			burst();
			// With more than two electrons, the extras are taken off the levels recorded last in
			// lastOnLevel before redistribution, or off the level a shot has lifted them to.
			for (int qq=3;qq<=electronCount;qq++)
			{
				// With 4 electrons, qq = 3 gives qqIs 1 and reads the second-to-last entry, and qq
				// = 4 reads the last, so two electrons are removed. electronCount itself is not
				// lowered, so the check below still sees the full count.
				int qqIs = Mathf.RoundToInt(electronCount) - qq;
				int levelIs = lastOnLevel[lastOnLevel.Count-qqIs-1];
				while (electronStates[levelIs] == 0) levelIs++;
				electronStates[levelIs]--;
			}
		}
		else if (heatEnergy>0)
		{
			weakBurst();
		}



		member1.gl.ac.playMoleculeDestroyed();

		member1.boundTo = null;
		member2.boundTo = null;
		
		member1.isBoundToNull = true;
		member2.isBoundToNull = true;
		
		member1.boundStateJustChanged = 8;
		member2.boundStateJustChanged = 8;

		member1.gameObject.collider2D.enabled = false;
		member2.gameObject.collider2D.enabled = false;
		
		member1.gameObject.layer = 15;
		member2.gameObject.layer = 15;
		
		member1.gameObject.collider2D.enabled = true;
		member2.gameObject.collider2D.enabled = true;

		// Nuclei carrying more electrons and muons than the combined proton count wait before
		// bonding again.
		if (electronCount+muonCount > protonCount)
		{
			member1.waitToBond = 20;
			member2.waitToBond = 20;
		}

		member1.waitToStatic = 60;
		member2.waitToStatic = 60;

		member1.electronCount = 0;
		member2.electronCount = 0;
		
		// Both nuclei are emptied first so they end up holding only what is handed back below.
		member1.electronStates = new float[5];
		member2.electronStates = new float[5];

		member1.muonCount = 0;
		member2.muonCount = 0;
		
		member1.muonStates = new float[5];
		member2.muonStates = new float[5];

		// Handing out starts with member2 if it is static, else member1, then alternates one
		// particle at a time, carrying on into the muon loop. Example: levels [2,1,0,0,0] starting
		// with member1 give member1 levels 0 and 1, and member2 level 0.
		bool member2Up = false;
		if (member2.isStatic)
			member2Up = true;
		
		for (int i=0;i<electronStates.Length;i++)
		{
			while (electronStates[i] > 0)
			{
				Nucleus lowGuy;
				if (member2Up)
					lowGuy = member2;
				else
					lowGuy = member1;
				
				lowGuy.electronStates[i]++;
				lowGuy.electronCount++;
				
				electronStates[i]--;
				
				member2Up = !member2Up;
			}
		}

		for (int i=0;i<muonStates.Length;i++)
		{
			while (muonStates[i] > 0)
			{
				Nucleus lowGuy;
				if (member2Up)
					lowGuy = member2;
				else 
					lowGuy = member1;
				
				lowGuy.muonStates[i]++;
				lowGuy.muonCount++;
				
				muonStates[i]--;
				
				member2Up = !member2Up;
			}
		}
	
		member1.settingRedraw = true;
		member2.settingRedraw = true;

		destroyed = true;
	}

	public void addHeat()
	{
		// Heat rises by at most one step every 0.6 s; UpdateYeah counts the cooldown down.
		if (heatCoolDown <= 0f)
		{
			heatEnergy ++;
			heatCoolDown = 0.6f;
		}
	}

	public void vibrateIt(Nucleus theN)
	{
		float speedIs = 0.5f;
		float vibratePower = 1.0f;
		// Keeps the phase near 0–0.5 s, giving a 0.5 s cosine; member2 gets the opposite sign, so
		// the pair pushes together and apart along the bond.
		if (vibrationTime>speedIs)
		{
			vibrationTime -= speedIs;
		}

		if (theN==member1)
		{
			member1.addForceE(vibratePower*  Mathf.Cos(vibrationTime / speedIs * 2.0f * Mathf.PI) * Mathf.Cos(angleIs),  vibratePower * Mathf.Cos(vibrationTime / speedIs * 2.0f * Mathf.PI) * Mathf.Sin(angleIs));
		}
		else
		{
			member2.addForceE(vibratePower* (-1)*  Mathf.Cos(vibrationTime / speedIs * 2.0f * Mathf.PI) * Mathf.Cos(angleIs),  vibratePower * (-1)* Mathf.Cos(vibrationTime / speedIs * 2.0f * Mathf.PI) * Mathf.Sin(angleIs));
		}
	}

	public void rotateIt(Nucleus theN)
	{
		if (heatEnergy == 0)
			return;

		float rotationSpeed = 5f;
		// The push is perpendicular to the bond, opposite for each member, and scales with heat
		// and with how far electrons plus muons fall short of 3. Example: 2 electrons, no muons,
		// heat 2 gives about 1.008 × 1 × 2 ≈ 2.016; above 3 particles the sign flips.
		float rotatePower = 1.0079999f * (3f - electronCount - muonCount);
		rotatePower *= heatEnergy;
		if (rotationTime > rotationSpeed)
		{
			rotationTime -= rotationSpeed;
		}

		if (theN==member1)
		{
			member1.rotationForce.x += rotatePower *   Mathf.Cos(angleIs + Mathf.PI/2f);
			member1.rotationForce.y += rotatePower *   Mathf.Sin(angleIs + Mathf.PI/2f);
		}
		else
		{

			member2.rotationForce.x -= rotatePower *   Mathf.Cos(angleIs + Mathf.PI/2f);
			member2.rotationForce.y -= rotatePower *   Mathf.Sin(angleIs + Mathf.PI/2f);
		}
	}

	public void weakBurst()
	{
		member1.wasBoundTo = member2;
		member2.wasBoundTo = member1;
		// A negative power along angleIs pushes member1 away from member2 and member2 the other
		// way.
		float burstPower = -0.8f/2f;
		member1.theRB.velocity = new Vector2(member1.theRB.velocity.x + burstPower* Mathf.Cos(angleIs), member1.theRB.velocity.y + burstPower* Mathf.Sin(angleIs));	    
		member2.theRB.velocity = new Vector2(member2.theRB.velocity.x - burstPower* Mathf.Cos(angleIs), member2.theRB.velocity.y - burstPower* Mathf.Sin(angleIs));	    

		member1.waitToStatic = 60;
		member2.waitToStatic = 60;
	}

	public void burst()
	{
		member1.wasBoundTo = member2;
		member2.wasBoundTo = member1;
		float burstPower = -0.4f;
		member1.theRB.velocity = new Vector2(member1.theRB.velocity.x + burstPower* Mathf.Cos(angleIs), member1.theRB.velocity.y + burstPower* Mathf.Sin(angleIs));	    
		member2.theRB.velocity = new Vector2(member2.theRB.velocity.x - burstPower* Mathf.Cos(angleIs), member2.theRB.velocity.y - burstPower* Mathf.Sin(angleIs));	    
	
		member1.waitToStatic = 60;
		member2.waitToStatic = 60;
	}

	public void addElectron()
	{
		// electronJustAdded clears only in UpdateYeah, and removeElectron shares it, so at most
		// one add or remove happens per cycle. An add fills the lowest level holding fewer than
		// two.
		if (!electronJustAdded)
		{
			if (electronCount<3f)
			{
				electronCount++;
				member1.electronCount = 0.5f*electronCount;
				member2.electronCount = 0.5f*electronCount;
				
				electronJustAdded = true;
				member1.gl.ac.playElectronGot(member1.isPlayer || member2.isPlayer);
				
				int i;
				for (i=0;i<electronStates.Length;i++)
				{
					if (electronStates[i] < 2f)
					{
						electronStates[i]++;
						lastOnLevel.Add(i);
						break;
					}
				}
			}
		}
	}
	public void removeElectron()
	{
		if (!electronJustAdded)
		{
			electronJustAdded = true;
			member1.gl.ac.playElectronGot(member1.isPlayer || member2.isPlayer);
			
			int i;
			// Takes from the highest occupied level; with every level empty the count stays
			// unchanged but the sound still plays.
			for (i=electronStates.Length-1;i>=0;i--)
			{
				if (electronStates[i] > 0)
				{
					electronStates[i]--;
					electronCount--;
					break;
				}
			}
			member1.electronCount = 0.5f*electronCount;
			member2.electronCount = 0.5f*electronCount;
		}
	}
	public void addMuon()
	{
		if (!muonJustAdded)
		{
			// Unlike electrons, muons have no cap and are not recorded in lastOnLevel.
			muonCount++;
			member1.muonCount = 0.5f*muonCount;
			member2.muonCount = 0.5f*muonCount;
			
			muonJustAdded = true;
			member1.gl.ac.playElectronGot(member1.isPlayer || member2.isPlayer);
			
			int i;
			for (i=0;i<muonStates.Length;i++)
			{
				if (muonStates[i] < 2f)
				{
					muonStates[i]++;
					break;
				}
			}
		}
	}
	public void UpdateYeah()
	{
		vibrationTime += Time.deltaTime;
		rotationTime += Time.deltaTime;
		electronJustAdded = false;
		muonJustAdded = false;
		if (heatCoolDown>0)
			heatCoolDown -= Time.deltaTime;
	}

	public void addEnergy(float amount)
	{
		// Only the exact amounts 10, 2 and 0.5 act. Each ejects an electron from the highest level
		// it reaches (10 reaches 1–3, 2 reaches 2–3, 0.5 only 3), otherwise it lifts one electron
		// up a level. Example: [2,1,0,0,0] with 2 gives [2,0,1,0,0].
		if (amount == 10.0f)
		{
			if (electronStates[3] > 0)
			{
				electronStates[3] -= 1f;	
				electronCount--;
				member1.electronCount = 0.5f*electronCount;
				member2.electronCount = 0.5f*electronCount;
			}
			else if (electronStates[2] > 0)
			{
				electronStates[2] -= 1f;	
				electronCount--;
				member1.electronCount = 0.5f*electronCount;
				member2.electronCount = 0.5f*electronCount;
			}
			else if (electronStates[1] > 0)
			{
				electronStates[1]--;
				electronCount--;
				member1.electronCount = 0.5f*electronCount;
				member2.electronCount = 0.5f*electronCount;
			}
			else if (electronStates[0] > 0)
			{
				electronStates[1]++;
				electronStates[0]--;

			}
		}
		else if (amount == 2.0f)
		{
			if (electronStates[3] > 0)
			{
				electronStates[3] -= 1f;	
				electronCount--;
				member1.electronCount = 0.5f*electronCount;
				member2.electronCount = 0.5f*electronCount;
			}
			else if (electronStates[2] > 0)
			{
				electronStates[2] -= 1f;	
				electronCount--;
				member1.electronCount = 0.5f*electronCount;
				member2.electronCount = 0.5f*electronCount;
			}
			else if (electronStates[1] > 0)
			{
				electronStates[2]++;
				electronStates[1]--;
			}
		}
		else if (amount == 0.5)
		{
			if (electronStates[3] > 0)
			{
				electronStates[3] -= 1f;	
				electronCount--;
				member1.electronCount = 0.5f*electronCount;
				member2.electronCount = 0.5f*electronCount;

			}
			else if (electronStates[2] > 0)
			{
				electronStates[3]++;
				electronStates[2]--;
			}
		}

		// Losing the last electron bursts the pair apart and breaks the bond.
		if (electronCount == 0)
		{
			burst();
			destroyIt();
		}
	}

	//this is the stuff that makes it look pretty
	public void redrawMe(Nucleus fromIt)
	{
		// Only a call from a nucleus other than member1 redraws, so the pair's two calls redraw
		// once.
		if (fromIt==member1)
			return;
	
		redrawMe();
	}

	public void redrawMe()
	{
		findSpot();

		if (destroyed)
			return;

		if ( (member1.isPlayer) || (member2.isPlayer))
		{
			int[] eLevels = new int[3];
			eLevels[0] = Mathf.RoundToInt(electronStates[0]);
			eLevels[1] = Mathf.RoundToInt(electronStates[1]);
			eLevels[2] = Mathf.RoundToInt(electronStates[2]);

			member1.gl.theMeter.setMeter(eLevels);
		}
		//deactiveate all
		member1.clearAllOrbits();
		member2.clearAllOrbits();

		member1.spinningEHolder1.gameObject.SetActive(false);
		member1.spinningEHolder2.gameObject.SetActive(false);
		member2.spinningEHolder1.gameObject.SetActive(false);
		member2.spinningEHolder2.gameObject.SetActive(false);

		//now, add some
		bool usedOne = false;
		int outermost = -1;
		int innermost = 10;
		int i;
		
		// All orbits go on member1. A lone electron lights holder1 the first time and holder2
		// after that; a full level lights both, and later levels overwrite earlier radii.
		for (i=0;i<electronStates.Length;i++)
		{
			if (electronStates[i]==1)
			{
				member1.addOrbit(i,1,true);
				
				if (usedOne)
				{
					member1.spinningEHolder2.gameObject.SetActive(true);

					member1.spinningEHolder2.setLengthAndSpeed(member1.whatRadiusForE(i+1,0),4,this);
				}
				else
				{
					usedOne = true;
					member1.spinningEHolder1.gameObject.SetActive(true);

					member1.spinningEHolder1.setLengthAndSpeed(member1.whatRadiusForE(i+1,0),4,this);
				}

				
				outermost = i;
				if (innermost == 10)
					innermost = i;
			}
			else if (electronStates[i]==2)
			{
				member1.addOrbit(i,2,true);
				member1.spinningEHolder1.gameObject.SetActive(true);

				member1.spinningEHolder1.setLengthAndSpeed(member1.whatRadiusForE(i+1,0),4f,this);
				member1.spinningEHolder2.gameObject.SetActive(true);

				member1.spinningEHolder2.setLengthAndSpeed(member1.whatRadiusForE(i+1,0),4f,this);
				outermost = i;
				if (innermost == 10)
					innermost = i;
			}
			
		}
		// Layer fields store index + 1, so 0 means no electrons; innermost keeps its sentinel 10
		// when empty, giving 11. Example: [2,1,0,0,0] gives outermost 2 and innermost 1.
		member1.outermostLayer = outermost+1;
		member2.outermostLayer = outermost+1;
		member1.innermostLayer = innermost+1;
		member2.innermostLayer = innermost+1;
	
	
		// Empty rings are drawn for every level below the outermost, and for at least levels 0 and
		// 1.
		if (outermost<2)
			outermost = 2;
		//fill in the layers under what it was
		for (i=0;i<outermost;i++)
		{
			if (electronStates[i]==0)//if not theres an electron
			{
				
				member1.addOrbit(i,0,true);
			}
			else
			{
				member1.addOrbit(i,0,true);
			}
		}
		
		int outestMuon = -1;
		//add muons
		for (i=0;i<muonStates.Length;i++)
		{
			if (muonStates[i]==1)
			{
				member1.addOrbit(i,1,false);
				outestMuon = i;
			}
			else if (muonStates[i]==2)
			{
				member1.addOrbit(i,2,false);

				outestMuon = i;
			}
			
		}
		
		// 0 when no level holds one or two muons.
		member1.outermostMuonLayer = outestMuon+1;
		member2.outermostMuonLayer = outestMuon+1;

		//if something was added, then redraw size
		member1.settingSize = true;
		member2.settingSize = true;
	}

	public void clearForce()
	{
		forceIs.x = 0f;
		forceIs.y = 0f;
	}
	public void addForce(float xIs,float yIs)
	{
		forceIs.x += xIs;
		forceIs.y += yIs;
	}

}
