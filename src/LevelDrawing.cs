/*
 * Turns a grid of integer tile codes into the board's on-screen objects and registers them with
 * the game loop. EnforceStart must run first, since it makes the LevelMaker and the three per-cell
 * object arrays. A grid reaches currentInfo from makeLevel, which fetches it from the LevelMaker,
 * or from makeFakeLevel, which parses it from a string. The grid is stored row by row, so cell i
 * sits at column i % kWidth and row i / kWidth. drawLevel then makes three passes over it (tile
 * objects, wall edge pieces at cell corners, floor slices) and hands the switch and filter spots
 * gathered in the first pass to the wire and spectrometer tracers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelDrawing : MonoBehaviour {
	/// <summary>
	/// Created in EnforceStart; makeLevel reads grids from it.
	/// </summary>
	public LevelMaker lm;
	public WireTracer wt;
    public SpectrometerTracer st;
	/// <summary>
	/// Category and level ids last passed to makeLevel.
	/// </summary>
	public int m_cat;
	public int m_lev;
	/// <summary>
	/// Tile codes for every cell, row by row, kWidth × kHeight long. Code 1 and codes 80–87 both
	/// count as wall in the edge and floor passes.
	/// </summary>
	public int[] currentInfo;
	public GameLoop gl;

	/// <summary>
	/// Object made by drawIndividualSpot for each cell, kept so that redrawing a cell can destroy
	/// the old one first.
	/// </summary>
	private GameObject[] onScreen;
	/// <summary>
	/// Corner edge pieces made by drawIndividualWallEdge, indexed by the cell whose corner they sit
	/// on.
	/// </summary>
	private GameObject[] onScreenWall;
	/// <summary>
	/// Floor slices made by drawIndividualFloor; wall cells keep null.
	/// </summary>
	private GameObject[] onScreenFloor;
	public GameObject sideTiles;

	/// <summary>
	/// Cells holding code 51, in drawing order; a switch's wireTracerNumber is its index in this
	/// list. It is created in drawLevel, so drawing codes 51 or 80–87 needs drawLevel to have run.
	/// </summary>
	private List<Vector2> buttonSpots;
    /// <summary>
    /// Filter cells stored as (x, y, 1 for Single or 2 for Multiple, direction 0–3 for Right, Down,
    /// Left, Up), passed to the spectrometer tracer.
    /// </summary>
    private List<Vector4> filterSpots;

	//Make the LevelMaker!
	public void EnforceStart() {
		// Created at runtime as a ScriptableObject from its type name, then given its level data
		// by setLevels.
		lm = (LevelMaker)ScriptableObject.CreateInstance ( "LevelMaker" );
		lm.setLevels ();

		// All three arrays use the same cell indexing as currentInfo.
		onScreen = new GameObject[Constants.kWidth*Constants.kHeight];
		onScreenWall = new GameObject[Constants.kWidth*Constants.kHeight];
		onScreenFloor = new GameObject[Constants.kWidth*Constants.kHeight];
	}

	//Make FAKE level -- from a string of level code
	public void makeFakeLevel(string levelCode) {
		// Only the text after the last colon is used; without a colon the whole string is taken.
		// That text holds comma-separated codes, one per cell, border cells included.
		string[] levelCodeInfo = levelCode.Split(':');
		string typesAre = levelCodeInfo[levelCodeInfo.Length-1];
		string[] typesSplit = typesAre.Split(',');
		
		currentInfo = new int[Constants.kWidth*Constants.kHeight];
		int spotInRow = 0;
		int rowIs = 0;
		
		for(int i = 0; i < currentInfo.Length; i++) {
			int tmp = 0;
			//set edges
			if(spotInRow == 0 || spotInRow == Constants.kWidth-1 || rowIs == 0 || rowIs == Constants.kHeight-1) {
				// Border cells become wall whatever the string holds, so a parsed board is always
				// enclosed.
				tmp = 1;
			}
			
			//otherwise, set it to our code!
			else {
				// Entries are read with the cell's own index, so border entries in the string are
				// counted but ignored. Cells past the end of the list, and entries that fail to
				// parse, become 0, because TryParse sets its output to 0 on failure.
				if(i < typesSplit.Length) {
					int.TryParse(typesSplit[i], out tmp);
				}
			}
			
			currentInfo[i] = tmp;
			
			// Tracks column and row alongside i: after kWidth cells the column resets and the row
			// advances.
			spotInRow++;
			if(spotInRow == Constants.kWidth) {
				spotInRow = 0;
				rowIs++;
			}
		}
	}

	//Fetch the level code from the LevelMaker
	public void makeLevel(int whichCat, int whichLev) {
		m_cat = whichCat;
		m_lev = whichLev;
		
		// This only loads the grid; nothing is drawn until drawLevel. lm must already exist from
		// EnforceStart.
		currentInfo = lm.fetchLevel(m_cat, m_lev);
	}

	//Check whether item should filled in with raised tile, or keep as edge tile
	private bool isRaised(int typeIs) {
		// True only for codes 1 and 52.
		if(typeIs == 1 || typeIs == 52) {
			return true;
		}
		else
		{
			return false;
		}
	}

    //Draw REAL Board spot for our current spot
    public void drawIndividualSpot(int i) {
        // Rebuilds one cell's tile object from its code. It clears what was there, picks a depth
        // and a prefab from the code, and places the new object at the cell centre. It then sets
        // the object up and registers it with gl, depending on the code.
        int typeIs = currentInfo[i];

        //with offset:
        int xIs = i % Constants.kWidth;
        // Row-major decode: for i = 2 × kWidth + 5, xIs is 5 and yIs is 2.
        int yIs = i / Constants.kWidth;

        // Each cell is two thirds of a unit wide and high.
        float scalar = 0.66666666667f;
        float xBase = Constants.kMinXBoard;
        float yBase = Constants.kMinYBoard;

        //remove what is `currently there`
        if (onScreen[i] != null)
        {
            Nucleus tempN = onScreen[i].GetComponent<Nucleus>();
            if(tempN != null)
            {
                // Removed from gl's lists before destruction, so those lists don't keep a
                // component of a destroyed object.
                gl.nArray.Remove(tempN);
            }

            Switches tempS = onScreen[i].GetComponent<Switches>();
            if (tempS != null)
            {
                gl.sArray.Remove(tempS);
            }

            Destroy(onScreen[i]);
            onScreen[i] = null;
        }

        //show new item here
        string prefabName = string.Empty;

        // Codes 0 and below, and wall code 1, get no tile object here; walls are shown by the edge
        // pass.
        if (typeIs > 0 && typeIs != 1)
        {
            int rotIs = 0;
            int subTypeIs = 0;

            float angleIs = 0f;

            //get depth
            float depthIs = 0.2f;

            if (typeIs == 1)
            {
                depthIs = 0.09f;
            }

            // The depth ranges below don't overlap, so at most one replaces the 0.2 default; codes
            // such as 8, 9, 51 or 90 keep it.
            if (typeIs == 2)
            {
                depthIs = -0.42f;
            }

            if (typeIs >= 10 && typeIs <= 41)
            {
                depthIs = -0.30f;
            }

            if (typeIs >= 130 && typeIs <= 160)
            {
                depthIs = -0.30f;
            }

            if (typeIs >= 4 && typeIs <= 7)
            {
                depthIs = -0.35f;
            }

            if (typeIs >= 70 && typeIs <= 72)
            {
                depthIs = -0.27f;
            }

            if (typeIs >= 80 && typeIs <= 87)
            {
                depthIs = -0.29f;
            }

            if (typeIs == 52)
            {
                depthIs = -0.27f;
            }

            // After this, 0.001 is added per row. A goal (code 2) in row 3 ends at -0.42 + 0.003 =
            // -0.417, so objects in different rows never share a depth.
            if (typeIs == 3)
            {
                depthIs = -0.27f;
            }

            //offset each depth slightly
            depthIs += yIs * 0.001f;

            //set prefab name
            if (typeIs == 1)
            {
                prefabName = "Wall";
            }
            else if (typeIs == 2)
            {
                prefabName = "Tiles/Goal";
            }
            else if (typeIs == 3)
            {
                prefabName = "Tiles/Spikes";
            }
            else if (typeIs == 4)
            {
                prefabName = "Tiles/Player";
            }
            else if (typeIs == 5)
            {
                prefabName = "Tiles/Player";
            }

            else if (typeIs == 6)
            {
                prefabName = "Tiles/Proton";
            }
            else if (typeIs == 7)
            {
                prefabName = "Tiles/Proton";
            }
            else if (typeIs == 8)
            {
                prefabName = "Tiles/Proton";
            }
            else if (typeIs == 9)
            {
                prefabName = "Tiles/Proton";
            }

            else if (typeIs == 10)
            {
                // Codes 10–12 pick the V sphere prefab and 13–15 the H one, each with rotIs 1 to
                // 3.
                prefabName = "Tiles/NanoSpheresV";
                rotIs = 1;
            }
            else if (typeIs == 11)
            {
                prefabName = "Tiles/NanoSpheresV";
                rotIs = 2;
            }
            else if (typeIs == 12)
            {
                prefabName = "Tiles/NanoSpheresV";
                rotIs = 3;
            }
            else if (typeIs == 13)
            {
                prefabName = "Tiles/NanoSpheresH";
                rotIs = 1;
            }
            else if (typeIs == 14)
            {
                prefabName = "Tiles/NanoSpheresH";
                rotIs = 2;
            }
            else if (typeIs == 15)
            {
                prefabName = "Tiles/NanoSpheresH";
                rotIs = 3;
            }


            //laser letter tile
            else if (typeIs == 22)
            {
                prefabName = "Tiles/Laser1";
            }

            else if (typeIs == 23)
            {
                prefabName = "Tiles/Laser2";
            }

            else if (typeIs == 30)
            {
                // Gun codes 30–41 follow 30 + 4 × subTypeIs + rotIs. For 39, 9 = 4 × 2 + 1 gives
                // subtype 2 and rotation 1.
                prefabName = "Tiles/ElectronGun";
                rotIs = 0;
            }

            else if (typeIs == 31)
            {
                prefabName = "Tiles/ElectronGun";
                rotIs = 1;
            }
            else if (typeIs == 32)
            {
                prefabName = "Tiles/ElectronGun";
                rotIs = 2;
            }
            else if (typeIs == 33)
            {
                prefabName = "Tiles/ElectronGun";
                rotIs = 3;
            }
            else if (typeIs == 34)
            {
                prefabName = "Tiles/ElectronGun";
                subTypeIs = 1;
                rotIs = 0;
            }
            else if (typeIs == 35)
            {
                prefabName = "Tiles/ElectronGun";
                subTypeIs = 1;
                rotIs = 1;
            }
            else if (typeIs == 36)
            {
                prefabName = "Tiles/ElectronGun";
                subTypeIs = 1;
                rotIs = 2;
            }
            else if (typeIs == 37)
            {
                prefabName = "Tiles/ElectronGun";
                subTypeIs = 1;
                rotIs = 3;
            }
            else if (typeIs == 38)
            {
                prefabName = "Tiles/ElectronGun";
                subTypeIs = 2;
                rotIs = 0;
            }
            else if (typeIs == 39)
            {
                prefabName = "Tiles/ElectronGun";
                subTypeIs = 2;
                rotIs = 1;
            }
            else if (typeIs == 40)
            {
                prefabName = "Tiles/ElectronGun";
                subTypeIs = 2;
                rotIs = 2;
            }
            else if (typeIs == 41)
            {
                prefabName = "Tiles/ElectronGun";
                subTypeIs = 2;
                rotIs = 3;
            }

            else if (typeIs == 130)
            {
                // Codes 130–141 follow the same pattern counted from 130, using the ElectronGunM
                // prefab and an angle of 0.5.
                prefabName = "Tiles/ElectronGunM";
                rotIs = 0;
                angleIs = 0.5f;
            }


            else if (typeIs == 131)
            {
                prefabName = "Tiles/ElectronGunM";
                rotIs = 1;
                angleIs = 0.5f;
            }
            else if (typeIs == 132)
            {
                prefabName = "Tiles/ElectronGunM";
                rotIs = 2;
                angleIs = 0.5f;
            }
            else if (typeIs == 133)
            {
                prefabName = "Tiles/ElectronGunM";
                rotIs = 3;
                angleIs = 0.5f;
            }
            else if (typeIs == 134)
            {
                prefabName = "Tiles/ElectronGunM";
                subTypeIs = 1;
                rotIs = 0;
                angleIs = 0.5f;
            }
            else if (typeIs == 135)
            {
                prefabName = "Tiles/ElectronGunM";
                subTypeIs = 1;
                rotIs = 1;
                angleIs = 0.5f;
            }
            else if (typeIs == 136)
            {
                prefabName = "Tiles/ElectronGunM";
                subTypeIs = 1;
                rotIs = 2;
                angleIs = 0.5f;
            }
            else if (typeIs == 137)
            {
                prefabName = "Tiles/ElectronGunM";
                subTypeIs = 1;
                rotIs = 3;
                angleIs = 0.5f;
            }
            else if (typeIs == 138)
            {
                prefabName = "Tiles/ElectronGunM";
                subTypeIs = 2;
                rotIs = 0;
                angleIs = 0.5f;
            }
            else if (typeIs == 139)
            {
                prefabName = "Tiles/ElectronGunM";
                subTypeIs = 2;
                rotIs = 1;
                angleIs = 0.5f;
            }
            else if (typeIs == 140)
            {
                prefabName = "Tiles/ElectronGunM";
                subTypeIs = 2;
                rotIs = 2;
                angleIs = 0.5f;
            }
            else if (typeIs == 141)
            {
                prefabName = "Tiles/ElectronGunM";
                subTypeIs = 2;
                rotIs = 3;
                angleIs = 0.5f;
            }

            else if (typeIs == 51)
            {
                prefabName = "Tiles/SwitchATemp";
                // Recorded here, before the switch is set up further down, so buttonSpots.Count -
                // 1 there is this switch's own index.
                buttonSpots.Add(new Vector2(xIs, yIs));
            }

            else if (typeIs == 52)
            {
                prefabName = "Tiles/WallA";
            }

            else if (typeIs == 70)
            {
                prefabName = "Tiles/SpikesT";
                subTypeIs = 0;
            }

            else if (typeIs == 71)
            {
                prefabName = "Tiles/SpikesT";
                subTypeIs = 1;
            }
            else if (typeIs == 72)
            {
                prefabName = "Tiles/SpikesT";
                subTypeIs = 2;
            }

            //Filters!
            else if (typeIs == 80)
            {
                prefabName = "Filters/SingleRight";
                filterSpots.Add(new Vector4(xIs, yIs, 1, 0));
            }

            else if (typeIs == 81)
            {
                prefabName = "Filters/SingleDown";
                filterSpots.Add(new Vector4(xIs, yIs, 1, 1));
            }

            else if (typeIs == 82)
            {
                prefabName = "Filters/SingleLeft";
                filterSpots.Add(new Vector4(xIs, yIs, 1, 2));
            }

            else if (typeIs == 83)
            {
                prefabName = "Filters/SingleUp";
                filterSpots.Add(new Vector4(xIs, yIs, 1, 3));
            }



            else if (typeIs == 84)
            {
                prefabName = "Filters/MultipleRight";
                filterSpots.Add(new Vector4(xIs, yIs, 2, 0));
            }

            else if (typeIs == 85)
            {
                prefabName = "Filters/MultipleDown";
                filterSpots.Add(new Vector4(xIs, yIs, 2, 1));
            }

            else if (typeIs == 86)
            {
                prefabName = "Filters/MultipleLeft";
                filterSpots.Add(new Vector4(xIs, yIs, 2, 2));
            }

            else if (typeIs == 87)
            {
                prefabName = "Filters/MultipleUp";
                filterSpots.Add(new Vector4(xIs, yIs, 2, 3));
            }

            else if (typeIs == 90)
            {
                prefabName = "Tiles/Laser1Button";
            }


            else
            {
                // Any code without a prefab branch above leaves the cell empty.
                return;
            }

            //instantiate object
            GameObject shownItem = (GameObject)Instantiate(Resources.Load(prefabName));

            //assign it to the board, parent
            onScreen[i] = shownItem;


            // Code 52 goes under the switch-off layer and 53 under the switch-on layer instead of
            // the board; drawLevel clears both layers before a full redraw.
            if (typeIs != 52 && typeIs != 53)
            {
                shownItem.transform.parent = gameObject.transform;
            }
            else if (typeIs == 52)
            {
                shownItem.transform.parent = gl.SwitchAOffLayer.transform;
            }
            else if (typeIs == 53)
            {
                shownItem.transform.parent = gl.SwitchAOnLayer.transform;
            }

            //position it!
            shownItem.transform.localPosition = new Vector3((xIs + 0.5f) * scalar + xBase,
                                                            (yIs + 0.5f) * scalar + yBase,
                                                            depthIs);

            // The object now sits at its cell centre, (x + 0.5) × 2/3 past the board minimum;
            // column 3 gives 2.333. The goal's transform.position is read after this placement, so
            // gl receives the placed world position.
            if (typeIs == 1)
            {
            }
            else if (typeIs == 2)
            {
                //save where goal is -- just in case we need to check if completed
                gl.starPosition = shownItem.transform.position;
                gl.starItem = shownItem;
            }

            //if it is a player -- pass to player's nucleus class!
            else if (typeIs == 4 || typeIs == 5)
            {
                // Player codes 4 and 5 differ only in CreateIt's second argument. Both the outer
                // Nucleus and the child PlayerNucleus receive gl, and the Nucleus joins gl.nArray
                // so a later redraw can remove it.
                shownItem.transform.FindChild("Nucleus").GetComponent<PlayerNucleus>().gl = gl;
                Nucleus tempNucleus = shownItem.GetComponent<Nucleus>();
                tempNucleus.gl = gl;

                if (typeIs == 4)
                {
                    tempNucleus.CreateIt(1, 0, false);
                }
                if (typeIs == 5)
                {
                    tempNucleus.CreateIt(1, 1, false);
                }

                gl.nArray.Add(tempNucleus);
            }

            //if it an atom other than a player
            else if (typeIs == 6 || typeIs == 7 || typeIs == 8 || typeIs == 9)
            {
                // Codes 6–9 are set up the same way but with an NPCNucleus child, covering each
                // pairing of CreateIt's second argument (0 or 1) and third argument (true or
                // false).
                Nucleus tempNucleus = shownItem.GetComponent<Nucleus>();
                tempNucleus.gl = gl;

                shownItem.transform.FindChild("Nucleus").GetComponent<NPCNucleus>().gl = gl;
                if (typeIs == 6)
                {
                    tempNucleus.CreateIt(1, 0, true);
                }
                if (typeIs == 7)
                {
                    tempNucleus.CreateIt(1, 1, true);
                }
                if (typeIs == 8)
                {
                    tempNucleus.CreateIt(1, 0, false);
                }
                if (typeIs == 9)
                {
                    tempNucleus.CreateIt(1, 1, false);
                }

                gl.nArray.Add(tempNucleus);
            }

            //if we're a nanosphere, save it so we can track it!
            else if (typeIs >= 10 && typeIs <= 21)
            {
                // Spheres receive their cell, this drawer and the rotation chosen above, and are
                // listed in gl.sphereArray.
                NanoSphere sphereTemp = shownItem.GetComponent<NanoSphere>();
                sphereTemp.setIt(xIs, yIs, this, subTypeIs, rotIs);
                gl.sphereArray.Add(sphereTemp);
            }

            //otherwise, if an electron gun (or gun this shoots electrons)
            else if (typeIs >= 30 && typeIs <= 41)
            {
                // Guns receive their cell, subtype, rotation and angle: 0 for codes 30–41, 0.5 for
                // 130–141.
                ElectronGun gunTemp = shownItem.GetComponent<ElectronGun>();
                gunTemp.setIt(xIs, yIs, this, subTypeIs, rotIs, angleIs);
            }

            //otherwise, if an electron gun (or gun this shoots electrons)
            else if (typeIs >= 130 && typeIs <= 141)
            {
                ElectronGun gunTemp = shownItem.GetComponent<ElectronGun>();
                gunTemp.setIt(xIs, yIs, this, subTypeIs, rotIs, angleIs);
            }

            else if (typeIs >= 142 && typeIs <= 157)
            {
                STM stmTemp = shownItem.GetComponent<STM>();
                stmTemp.setIt(xIs, yIs, this, subTypeIs, rotIs, angleIs);
            }

            //Switches
            else if (typeIs == 50)
            {
                Switches switchTemp = shownItem.GetComponent<Switches>();
                switchTemp.which = 1;
                switchTemp.isTemp = false;
                switchTemp.gl = gl;

                switchTemp.wireTracerNumber = buttonSpots.Count - 1;

                gl.sArray.Add(switchTemp);
            }

            else if (typeIs == 51)
            {
                Switches switchTemp = shownItem.GetComponent<Switches>();
                switchTemp.which = 1;
                switchTemp.isTemp = true;
                // Index of this switch's entry in buttonSpots, added during prefab selection.
                switchTemp.wireTracerNumber = buttonSpots.Count - 1;
                switchTemp.gl = gl;

                gl.sArray.Add(switchTemp);
            }

            else if (typeIs == 52)
            {
                // The WallA piece shows its WithBottom variant and hides WithoutBottom.
                shownItem.transform.FindChild("WithBottom").gameObject.SetActive(true);
                shownItem.transform.FindChild("WithoutBottom").gameObject.SetActive(false);
            }

            else if (typeIs >= 60 && typeIs <= 62)
            {
                FlamesT flameTemp = shownItem.GetComponent<FlamesT>();
                flameTemp.setIt(xIs, yIs, this, subTypeIs);
            }

            else if (typeIs >= 70 && typeIs <= 72)
            {
                SpikeT spikeTemp = shownItem.GetComponent<SpikeT>();
                spikeTemp.setIt(xIs, yIs, this, subTypeIs);
            }

            // Walls, players and atoms (1, 4–9) and spheres (10–21) keep their size. Every other
            // tile gets a scale punch with a random delay of 0 to 0.3s, so tiles pop in unevenly.
            if (typeIs == 1 || typeIs == 4 || typeIs == 5 || typeIs == 6 || typeIs == 7 || typeIs == 8 || typeIs == 9)
            {

            }
            else
            {
                if (typeIs >= 10 && typeIs <= 21)
                {
                    //dont punch
                }
                else
                {
                    float delayIs = UnityEngine.Random.value * 0.3f;
                    iTween.PunchScale(shownItem, iTween.Hash("x", 1f, "y", 1f, "delay", delayIs));

                }
            }
        }
    }

	//Draw edge for the wall (so it looks 3D-ish)
	public void drawIndividualWallEdge(int i) {
		//with offset:
		int xIs = i % Constants.kWidth;
		int yIs = i / Constants.kWidth;

		// Places at most one edge piece on the corner shared by cell i, its right neighbour, the
		// cell kWidth further on and the one after that. The prefab depends on which of those four
		// cells count as wall.
		if(onScreenWall[i] != null) {
			Destroy(onScreenWall[i]);
			onScreenWall[i] = null;
		}

		// Code 1 and filters 80–87 count as wall. Cells past the last column or past the end of
		// the grid also count as wall, through the true defaults below.
		bool thisIsWall = (currentInfo[i] == 1 || (currentInfo[i] >= 80) && currentInfo[i] <= 87);
		bool rightIsWall = true;
		
		// Keeps a last-column cell from reading the first cell of the next row as its right
		// neighbour.
		if(xIs < Constants.kWidth-1) {
			rightIsWall = (currentInfo[i+1] == 1 || (currentInfo[i+1] >= 80) && currentInfo[i+1] <= 87);
		}

		bool belowIsWall = true;
		bool belowRightIsWall = true;
		
		if(i+Constants.kWidth < currentInfo.Length) {
			belowIsWall = (currentInfo[i+Constants.kWidth] == 1 || (currentInfo[i+Constants.kWidth] >= 80) && currentInfo[i+Constants.kWidth] <= 87);
		}
		if(i+Constants.kWidth+1 < currentInfo.Length) {
			belowRightIsWall = (currentInfo[i+Constants.kWidth+1] == 1 || (currentInfo[i+Constants.kWidth+1] >= 80) && currentInfo[i+Constants.kWidth+1] <= 87);
		}

		//if this run goes unchanged:
		if(thisIsWall == true && rightIsWall == true && belowIsWall == true && belowRightIsWall == true) {
			// A 2×2 block that is all wall or all open needs no edge piece.
			return;
		}
		if(thisIsWall == false && rightIsWall == false && belowIsWall == false && belowRightIsWall == false) {
			return;
		}

		float scalar = 0.66666666667f;
		float xBase = Constants.kMinXBoard;
		float yBase = Constants.kMinYBoard;

		string prefabName = string.Empty;

		// Each of the 14 mixed patterns of (this, right, below, below-right) has its own prefab.
		// For example, only this cell being wall (1, 0, 0, 0) gives Three1.
		if(thisIsWall == true && rightIsWall == true && belowIsWall == false && belowRightIsWall == false) {
			prefabName = "Walls/Horiz1";
		}
		else if(thisIsWall == false && rightIsWall == false && belowIsWall == true && belowRightIsWall == true) {
			prefabName = "Walls/Horiz2";
		}
		else if(thisIsWall == true && rightIsWall == false && belowIsWall == true && belowRightIsWall == false) {
			prefabName = "Walls/Vert1";
		}
		else if(thisIsWall == false && rightIsWall == true && belowIsWall == false && belowRightIsWall == true) {
			prefabName = "Walls/Vert2";
		}
		else if(thisIsWall == true && rightIsWall == false && belowIsWall == true && belowRightIsWall == true) {
			prefabName = "Walls/Two2";
		}
		else if(thisIsWall == false && rightIsWall == true && belowIsWall == false && belowRightIsWall == false) {
			prefabName = "Walls/Two1";
		}
		else if(thisIsWall == true && rightIsWall == true && belowIsWall == true && belowRightIsWall == false) {
			prefabName = "Walls/One2";
		}
		else if(thisIsWall == false && rightIsWall == false && belowIsWall == false && belowRightIsWall == true) {
			prefabName = "Walls/One1";
		}
		else if(thisIsWall == true && rightIsWall == true && belowIsWall == false && belowRightIsWall == true) {
			prefabName = "Walls/Four2";
		}
		else if(thisIsWall == false && rightIsWall == false && belowIsWall == true && belowRightIsWall == false) {
			prefabName = "Walls/Four1";
		}
		else if(thisIsWall == false && rightIsWall == true && belowIsWall == true && belowRightIsWall == true) {
			prefabName = "Walls/Three2";
		}
		else if(thisIsWall == true && rightIsWall == false && belowIsWall == false && belowRightIsWall == false) {
			prefabName = "Walls/Three1";
		}
		else if(thisIsWall == false && rightIsWall == true && belowIsWall == true && belowRightIsWall == false) {
			prefabName = "Walls/X1";
		}
		else if(thisIsWall == true && rightIsWall == false && belowIsWall == false && belowRightIsWall == true) {
			prefabName = "Walls/X2";
		}
		else {
			return;
		}
		
		//instantiate/place/add to scene
		GameObject shownItem = (GameObject)Instantiate(Resources.Load(prefabName));

		onScreenWall[i] = shownItem;

		float depthIs = -0.2701f;

		// Depth sits just behind -0.27 and, as with tiles, rises 0.001 per row. It uses row y + 1
		// because the corner lies between rows y and y + 1.
		depthIs += (yIs+1) * 0.001f;

		shownItem.transform.parent = gameObject.transform;
		// (x + 1) × 2/3 puts the piece on the cell's corner, half a cell past the centre used for
		// tiles.
		shownItem.transform.localPosition = new Vector3((xIs + 1) * scalar + xBase, (yIs + 1) * scalar + yBase, depthIs);
	}

	//Draw floor tile for open spots
	public void drawIndividualFloor(int i) {
		//with offset:
		int xIs = i % Constants.kWidth;
		int yIs = i / Constants.kWidth;

		// Removes the cell's old slice so that redraws don't stack floors.
		if(onScreenFloor[i] != null) {
			Destroy(onScreenFloor[i]);
			onScreenFloor[i] = null;
		}
		
		// Uses the same wall test as the edge pass, so wall and filter cells get no floor.
		bool thisIsWall = (currentInfo[i] == 1 || (currentInfo[i] >= 80)  && currentInfo[i] <= 87);
		
		//walls get no floor
		if(thisIsWall == true) {
			return;
		}
		
		// Height of one row as a fraction of the whole floor image: 1/15.
		float scalar = 1.0f / 15.0f;

		//instantiate/place/add to scene
		GameObject shownItem = (GameObject)Instantiate(Resources.Load("Walls/FloorSpot"));
		
		onScreenFloor[i] = shownItem;
		
		tk2dClippedSprite tempClip = shownItem.GetComponent<tk2dClippedSprite>();
		
		// The column width is always 3/4 of a row: 1/15 × 0.75 = 0.05, and 20 columns fill 1.0.
		float clipScalar = scalar*3.0f/4.0f;
		
		// Selects this cell's part of the floor image; column 4, row 2 gives (0.2, 0.133, 0.05,
		// 0.067).
		tempClip.ClipRect = new Rect (clipScalar*xIs, scalar*yIs, clipScalar, scalar);
		
		shownItem.transform.parent = gameObject.transform;
		// Every slice shares the same local origin and differs only in its clip rect, so the open
		// cells' slices line up as parts of one picture. A z of 1 lies behind every tile and edge
		// depth set in this class.
		shownItem.transform.localPosition = new Vector3(0, 0, 1f);
	}
	
    //actually draw full level
    public void drawLevel() {
        // Cleared first; the spot pass sets it again if the grid has a goal.
        gl.starItem = null;

        // Everything under the two switch layers is removed, since code 52 and 53 objects are
        // parented there instead of the board.
        gl.clearAllChildren(gl.SwitchAOnLayer);
        gl.clearAllChildren(gl.SwitchAOffLayer);

        // Fresh lists, filled by drawIndividualSpot during the first pass.
        buttonSpots = new List<Vector2>();
        filterSpots = new List<Vector4>();

        for (int i = 0; i < currentInfo.Length; i++)
        {
            drawIndividualSpot(i);
        }

        // The edge and floor passes read only currentInfo, not the objects made in the first pass.
        for (int i = 0; i < currentInfo.Length; i++)
        {
            drawIndividualWallEdge(i);
        }

        for (int i = 0; i < currentInfo.Length; i++)
        {
            drawIndividualFloor(i);
        }

        // Tracers are reset and given this draw's switch and filter spots only after all cells are
        // drawn, because the spot pass is what fills those lists.
        wt.clearIt();
        wt.setTheButtons(buttonSpots);

        st.clearIt();
        st.makeSpectroList(filterSpots);
    }

    // Update is called once per frame
	void Update () {
		
	}
}
