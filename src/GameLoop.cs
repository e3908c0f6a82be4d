/*
 * Runs one puzzle level at a time and simulates its charged nuclei. EnforceStart must run first:
 * it sets screen constants, creates the lists, the EdgeFinder, the edit buttons and the lesson
 * table that the level builders read. makeLevel and makeFakeLevel clear the board and then show a
 * controls or lesson prefab or build the board through ld, while adjustLevel picks the target
 * level from the unlock data in menuC.playedList or returns to the menu. FixedUpdate refires held
 * lasers, applies a force to every pair of nuclei, starts bonds, points the attractor indicator,
 * and merges muon-bound pairs that get close enough. Win and death stop play through the shared
 * playing flag.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameLoop : MonoBehaviour {
	public List<Nucleus> nArray;
	/// <summary>
	/// Array copy of nArray, rebuilt after every add or remove and at the start of each
	/// FixedUpdate, so the physics loops walk a fixed array.
	/// </summary>
	public Nucleus[] quickNArray;
	/// <summary>
	/// Index of the current level inside catNow. Both start at -1 after EnforceStart. makeFakeLevel
	/// sets both to 20. Category 100 is bounded by the user level count and 200 by the server level
	/// count.
	/// </summary>
	public int levelNow;
	public MenuControl menuC;
	public AudioController ac;
	public TouchWalls tw;
	public int catNow;
	public LevelDrawing ld;
	EdgeFinder ef;
	public bool isDown;
	public bool electronToAddActive;
	public BeamControl bc;
	public GameObject EditScreen;
	public GameObject levelMenuPieces;
	public TextMesh titleText;
	public TextMesh hintText;
	public List<Switches> sArray;
	public List<GameObject> eArray;
	public List<NanoSphere> sphereArray;
	/// <summary>
	/// Resources paths of lesson prefabs, indexed [category][level]; a null entry means that level
	/// has no lesson.
	/// </summary>
	List<List<string>> instructionsList;
	public BoxCollider nextButton;
	public UISprite nextSprite;
	public BoxCollider prevButton;
	public UISprite prevSprite;
	public GameObject SwitchAOnLayer;
	public GameObject SwitchAOffLayer;
	public bool funnelsJustChecked;
	public MeterControl theMeter;
	public GameObject pathEnd;
	public bool playing;
	public ExplodingDeath explodingDeath;
	public ExplodingDeath explodingWin;
	public bool instructionsActive;
	GameObject instructionsDude;
	public Sprite hint1;
	public Sprite hint2;
	public Sprite hint3;
	public Sprite hint4;
	public Sprite hint5;
	public Sprite hint6;
	public Sprite hint8;
	public Sprite hint10;
	public Sprite hint12;
	public Sprite hintN2;
	public Sprite hintN1;
	public SpriteRenderer hintHolder;
	/// <summary>
	/// Each colour that is firing has its own flag and a countdown in seconds. FixedUpdate refires
	/// that colour when the countdown runs out.
	/// </summary>
	bool firingViolet;
	bool firingOrange;
	bool firingRed;
	bool showingControls;
	float violetCountDown;
	float orangeCountDown;
	float redCountDown;
	public GameObject controlPicker;
	public Sprite spikeOn;
	public Sprite spikeOff;
	public Sprite spikeMed;
	public AttractorIssue theAttractor;
	public FingerDrag fingerDrag;
	/// <summary>
	/// Level and category last built, starting at -1 so the first build counts as a new level and
	/// can show its lesson.
	/// </summary>
	public int levelWas = -1;
	public int catWas = -1;
	int timesAttempted;
	float timeStartedThisLevel;
	
	public bool editOn;
	public bool nextOn;
	public bool prevOn;
	
	public int currentlyAdding = -1;
	
	public GameObject starItem;
	public Vector3 starPosition;
	
	string fakeText;
	
	public int controlStyle = 1;
	
	/// <summary>
	/// PlayerPrefs key that keeps the chosen control style between sessions.
	/// </summary>
	string saveControls = "controlScheme";



	/// <summary>
	/// Reads the saved control style, which is 0 when none is saved. It then fixes the board
	/// constants before makeEditScreen, which uses them to place buttons.
	/// </summary>
	public void EnforceStart () {
		timesAttempted = 0;
		timeStartedThisLevel = 0f;
		controlStyle = 0;
		if (PlayerPrefs.HasKey(saveControls)){
			controlStyle = PlayerPrefs.GetInt(saveControls);
		}
		
		Constants.kMinYScreen = -5f;
		// Screen aspect ratio divided by -20; a 1920×1080 screen gives 1.778/-20 ≈ -0.089.
		Constants.kMinXScreen = ((float)Screen.width / Screen.height)/-20f;
		
		Constants.kMinYBoard = -5f;
		Constants.kMinXBoard = -10f/1.5f;
		Constants.tileSize = Screen.height/Constants.kHeight;
		Constants.sWidth = Screen.width;
		Constants.sHeight = Screen.height;
		// Assert the state of the world:
		hintHolder.gameObject.SetActive(false);
		
		nArray = new List<Nucleus>();
		sArray = new List<Switches>();
		eArray = new List<GameObject>();
		sphereArray = new List<NanoSphere>();
		
		// -1 is not a valid playedList index, so a makeLevel call with these values goes to
		// makeFakeLevel.
		levelNow = -1;
		catNow = -1;
		
		ef = (EdgeFinder) ScriptableObject.CreateInstance("EdgeFinder");  // Usage from scripting docs requires explicit cast, thus the (EdgeFinder)
		
		makeEditScreen();	
		ld.EnforceStart();
		
		// Turn off popups
		controlPicker.SetActive(false);
		
		createInstructionList();
	}
	
	/// <summary>
	/// Builds 8 categories of 7 slots. makeLevel reads this table for any category under 100, so a
	/// campaign level must lie within those 8×7 slots.
	/// </summary>
	void createInstructionList() {
		int catsAreAvailable = 8;
		int levelsPerCatAvailable = 7;
		
		instructionsList = new List<List<string>>();
		for (int i=0; i<catsAreAvailable; i++) {
			instructionsList.Add(new List<string>());
			for (int j=0; j<levelsPerCatAvailable; j++) {
				string addIt = null;
				if (i==0 && j==0) { addIt = "Lessons/Lesson1"; }
				if (i==0 && j==2) { addIt = "Lessons/Lesson2"; }
				if (i==0 && j==4) { addIt = "Lessons/Lesson3"; }
				if (i==0 && j==5) { addIt = "Lessons/Lesson4"; }
				if (i==1 && j==0) { addIt = "Lessons/Lesson6"; }
				if (i==1 && j==2) { addIt = "Lessons/Lesson7"; }
				if (i==2 && j==0) { addIt = "Lessons/LessonViolet"; }
				if (i==2 && j==2) { addIt = "Lessons/LessonIonize"; }
				if (i==2 && j==3) { addIt = "Lessons/LessonOrange"; }
				if (i==4 && j==0) { addIt = "Lessons/Lesson8"; }
				if (i==5 && j==0) { addIt = "Lessons/Lesson9"; }
				if (i==6 && j==0) { addIt = "Lessons/Lesson10"; }

				instructionsList[i].Add( addIt );
				
			}
		}
	}
	
	
	/// <summary>
	/// Called every physics step while playing, so each sphere refreshes its image from the current
	/// positions.
	/// </summary>
	public void checkNanoSpheres() {
		for (int i=0; i< sphereArray.Count; i++) {
			sphereArray[i].setDistanceImage();
		}
	}
	
	/// <summary>
	/// Returns the direction from p1 to p2 in radians, within [-π/2, 3π/2). For p1=(0,0) and
	/// p2=(-1,1), xDiff is -1, atan(-1) is -π/4, and adding π gives 3π/4. Equal points fall through
	/// to 3π/2.
	/// </summary>
	public float findAngle(Vector2 p1, Vector2 p2) {
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;

		if (xDiff > 0f) {
			return Mathf.Atan(yDiff/xDiff);
		} else if (xDiff < 0f) {
			return Mathf.Atan(yDiff/xDiff) + Mathf.PI;
		} else if (yDiff > 0f) {
			return Mathf.PI/2f;
		} else {  // else pointing the negative y direction
			return Mathf.PI*3/2f;  // Or -PI/2
		}
	}
	
	/// <summary>
	/// A switch group counts as complete only when every switch with that which value is on.
	/// Completing it makes the group's temporary switches permanent.
	/// </summary>
	public void checkOnSwitch(int which) {
		// go through and see if anything with a "which" of below is incomplete...
		bool complete = true;
		for (int i=0; i<sArray.Count; i++) {
			if (sArray[i].which == which && !sArray[i].isOn) {
				complete = false;
			}
		}
		// If it was completed, go through and complete the temp items...
		if (complete) {
			for (int i=0; i<sArray.Count; i++) {
				if (sArray[i].which == which && sArray[i].isTemp) {
					sArray[i].nowPermOn();
				}
			}	
		}
		// The shared A layers are compared with the new state, so the sound plays and the layers
		// swap only on an actual change.
		bool wasOn = SwitchAOnLayer.activeSelf;
		if (complete != wasOn) {
			ac.playSwitchFlippedAll();
			SwitchAOnLayer.SetActive(complete);
			SwitchAOffLayer.SetActive(!complete);	
		}
	}

		
	/// <summary>
	/// playing and the open won menu both guard this method, so one level can only be won once. The
	/// level number is catNow*10+levelNow; category 2, level 3 gives 23. The reported value is the
	/// time elapsed since the level started.
	/// </summary>
	public void wonIt(Vector3 atPosition) {
		
		if (!playing) { return; }
		if (menuC.wonMenu.activeSelf) {return;}
		
		int levelNumber = catNow*10+levelNow;
		
		GA.API.Design.NewEvent("Won Level "+levelNumber, Time.time - timeStartedThisLevel);
		timesAttempted = 0;
		timeStartedThisLevel = Time.time;
		
		// The win explosion is placed at starPosition, not at atPosition.
		explodingWin.gameObject.SetActive(true);
		explodingWin.popIt(starPosition);
		starItem.SetActive(false);
		
		
		
		menuC.beatLevel(catNow, levelNow);
		
		// Clearing playing before the delay makes wonIt and deathIt ignore the level until it is
		// rebuilt.
		playing = false;
		ac.playWon();
		
		hidePath();
		StartCoroutine(delayedWon(1.2f));
	}
	
	/// <summary>
	/// After the delay, the won menu appears only if the editor screen has not been opened in the
	/// meantime.
	/// </summary>
	IEnumerator delayedWon(float delayIs) {
		yield return new WaitForSeconds(delayIs);
		if (menuC.editorScreen.gameObject.activeSelf) {} else {
			levelMenuPieces.gameObject.SetActive(false);
			menuC.showWonMenu(catNow,levelNow);	
		}
	}
	
	/// <summary>
	/// Clears the board while the control picker is up. Choosing a style rebuilds the level.
	/// </summary>
	public void settingsHit() {
		ac.playButton();
		controlPicker.SetActive(true);
		clearLevel();
		
	}
	
	/// <summary>
	/// showingControls makes the next makeLevel show the NormalControls prefab instead of the
	/// board. The choice is saved to PlayerPrefs.
	/// </summary>
	public void normControlHit() {
		ac.playButton();
		controlStyle = 0;
		controlPicker.SetActive(false);
		
		showingControls = true;
		
		PlayerPrefs.SetInt(saveControls, controlStyle);
		
		makeLevel();
	}
	
	public void strangeControlHit() {
		ac.playButton();
		controlStyle = 1;
		controlPicker.SetActive(false);
		
		showingControls = true;
		
		PlayerPrefs.SetInt(saveControls, controlStyle);
		makeLevel();
	}
	
	
	public void nextHit() {
		ac.playButton();
		adjustLevel(1);
	}

	/// <summary>
	/// At the first level this returns to the menu without the button sound, whatever the category.
	/// </summary>
	public void prevHit() {
		if (levelNow == 0) {
			if (catNow >= 100) {
				menuC.showMinFromLevel();
			} else {
				menuC.showMinFromLevel();
			}
			return;	
		}
		ac.playButton();
		adjustLevel(-1);
	}
	
	/// <summary>
	/// adjustLevel(0) rebuilds the same level and counts another attempt. levelWas is unchanged, so
	/// the lesson is not shown again.
	/// </summary>
	public void resetHit() {
		ac.playButton();
		timesAttempted++;
		adjustLevel(0);
	}

    // Adding/removing can't happen while we're reading them to do their physics steps.  Use these.
	public void addNucleus(Nucleus theN) {
		nArray.Add(theN);
		quickNArray = nArray.ToArray();
	}
	public void removeNucleus(Nucleus theN) {
		nArray.Remove(theN);
		quickNArray = nArray.ToArray();
	}
	
	
	/// <summary>
	/// Campaign example: category 1, level 3, next pressed, so goingTo is 4. Past the end of
	/// playedList[1], showMax runs. If playedList[1][4] is 0, the level is locked and nothing
	/// happens.
	/// </summary>
	public void adjustLevel(int byHowMuch) {
		int goingTo = byHowMuch + levelNow;
		// Custom categories skip the unlock data. Category 100 is bounded by the user level count
		// and 200 by the server level count. Any other value of 100 or more is only bounded below
		// zero.
		if (catNow >= 100) {
			if (goingTo < 0 || (catNow == 100 && goingTo >= ld.lm.howManyUserLevels()) || (catNow == 200 && goingTo >= ld.lm.howManyServerLevels())) {
				menuC.showMinFromLevel();
				return;
			} else {
				changeLevel(goingTo);
				return;
			}
		}
		if (goingTo < 0) {
			menuC.showMinFromLevel();
			return;
		}
		
		// A category outside playedList, such as a level loaded from a code, cannot go forward.
		// Reset or back rebuilds it from fakeText when fakeText holds more than one character;
		// otherwise the menu opens.
		if (catNow < 0 || catNow >= menuC.playedList.Count) {
			if (byHowMuch == 1) {
				menuC.showMinFromLevel();
				return;
			} else {
				if (fakeText != null && fakeText.Length > 1) {
					makeFakeLevel(fakeText);
					return;
				} else {
					menuC.showMinFromLevel();
					return;
				}
			}			
		} else {
			if (goingTo >= menuC.playedList[catNow].Count) {
				menuC.showMax();
				return;
			}
			if (menuC.playedList[catNow][goingTo] == 0) {
				return;   
			}
		}
		changeLevel(byHowMuch+levelNow);
	}
	
	/// <summary>
	/// Children are gathered first and destroyed afterwards. Unity's Destroy takes effect at the
	/// end of the frame, so the objects stay in place until then.
	/// </summary>
	public void clearAllChildren(GameObject theGO) {
		List<GameObject> childeren = new List<GameObject>();
		foreach (Transform child in theGO.transform) childeren.Add(child.gameObject);
	    childeren.ForEach(child => GameObject.Destroy(child));
  	}
	
	/// <summary>
	/// Reports the absolute Time.time, whereas wonIt reports the elapsed time.
	/// </summary>
	public void newOneStarted() {
		timesAttempted = 0;
		timeStartedThisLevel = Time.time;
		int levelNumber = catNow*10+levelNow;
		
		GA.API.Design.NewEvent("Started Level "+levelNumber, Time.time);
	}
	
	/// <summary>
	/// Stops repeated lasers by clearing their flags and countdowns, and removes any open
	/// instruction prefab.
	/// </summary>
	public void clearLevel() {
		ac.stopWhoosh();
		menuC.innerMenu.SetActive(false);
		menuC.levelMenu.SetActive(false);
		hintHolder.gameObject.SetActive(false);
		fingerDrag.gameObject.SetActive(false);
		hidePath();
		
		firingViolet = false;
		firingOrange = false;
		firingRed = false;
		violetCountDown = 0f;
		redCountDown = 0f;
		orangeCountDown = 0f;
		electronToAddActive = false;
		
		if (instructionsActive) {
			GameObject.Destroy(instructionsDude);
			instructionsActive = false;;
		}
		
		// Emptying these lists only drops references. The objects themselves go when ld's children
		// are destroyed below; electrons are included because fireElectron parents them to ld.
		while (nArray.Count > 0)	{
			nArray.RemoveAt(0);
		}
		while (sArray.Count > 0) {
			sArray.RemoveAt(0);
		}
		// Rebuilt so the array matches the emptied list.
		quickNArray = nArray.ToArray();
		
		while (sphereArray.Count > 0) {
			sphereArray.RemoveAt(0);
		}
		while (eArray.Count > 0) {
			eArray.RemoveAt(0);
		}
		List<GameObject> childeren = new List<GameObject>();
		foreach (Transform child in ld.gameObject.transform) childeren.Add(child.gameObject);
	    childeren.ForEach(child => GameObject.Destroy(child));
	    
	    SwitchAOnLayer.SetActive(false);
	    SwitchAOffLayer.SetActive(false);
	}
	
	public void changeLevel(int goingTo) {
		levelNow = goingTo;
		makeLevel();
	}
	
	/// <summary>
	/// Custom categories and valid campaign indices are built here. Anything else is handed to
	/// makeFakeLevel with the stored code.
	/// </summary>
	public void makeLevel() {
		if (catNow >= 100) {
		} else if ( levelNow >= 0 && catNow >= 0 && catNow < menuC.playedList.Count &&  levelNow < menuC.playedList[catNow].Count) {			
		} else {
			makeFakeLevel(fakeText);
			return;
		}
		
		clearLevel();
		
		
		menuC.wonMenu.SetActive(false);
		levelMenuPieces.gameObject.SetActive(true);
		
		playing = true;
		hintHolder.gameObject.SetActive(false);
		fingerDrag.gameObject.SetActive(false);
		
		// Counts as a new level only when the category or level differs from the last build, so a
		// reset keeps the attempt count and start time.
		if (levelNow != levelWas || catNow != catWas) {
			newOneStarted();
		}

		// The choice runs in order: a pending controls prompt for the chosen style, then a lesson,
		// then the board. The instruction branches do not build the board.
		if (showingControls && controlStyle == 0) {
			showingControls = false;
			GameObject instructions = (GameObject) Instantiate(Resources.Load("NormalControls"));
			instructions.GetComponent<Instruction>().gl = this;
			instructionsActive = true;
			instructionsDude = instructions;
			levelMenuPieces.SetActive(false); // was faster, but always on...
		} else if (showingControls && controlStyle == 1) {
			showingControls = false;
			GameObject instructions = (GameObject) Instantiate(Resources.Load("StrangeControls"));
			instructions.GetComponent<Instruction>().gl = this;
			instructionsActive = true;
			instructionsDude = instructions;
			levelMenuPieces.SetActive(false); // was faster, but always on...
		} else if ((levelNow > levelWas || catNow != catWas) && catNow < 100 && instructionsList[catNow][levelNow] != null) {
			GameObject instructions = (GameObject) Instantiate(Resources.Load(instructionsList[catNow][levelNow]));
			instructions.GetComponent<Instruction>().gl = this;
			instructionsActive = true;
			instructionsDude = instructions;
			// Finishing the first lesson leads to the controls prompt on the following build.
			if (levelNow == 0 && catNow == 0) { showingControls = true;	}
			levelMenuPieces.SetActive(false); // was faster, but always on...
			ac.startWoosh();
		} else {
			menuC.innerMenu.SetActive(true);
			
			menuC.lmcW.justAppeared();
			
			bool pPresent = false;
			bool oPresent = false;
			// Category 2 has p, and from level 3 also o. Category 3 has both, category 5 level 0
			// has p, and category 6 has p. The meter shows only if either is present.
			if (catNow == 2) { 
				pPresent = true;
				if (levelNow >= 3) { oPresent = true; }
			}
			if (catNow == 3) { pPresent = true; oPresent = true; }
			if (catNow == 5 && levelNow == 0) { pPresent = true; }
			if (catNow == 6) { pPresent = true; }
			theMeter.pPresent = pPresent;
			theMeter.oPresent = oPresent;
			theMeter.hintSet1Present = catNow == 2 && levelNow == 2;
			theMeter.gameObject.SetActive(pPresent || oPresent);	
			
			if (levelNow == 0 && catNow == 0) {
				fingerDrag.gameObject.SetActive(true);
				fingerDrag.setStart();
			}
			checkForHint(catNow, levelNow);
			
			// The level data is built and drawn before the edges are found from ld.currentInfo.
			ld.makeLevel(catNow, levelNow);
			ld.drawLevel();
			
			ef.findEdges(ld.currentInfo, ld);
			
			string titleIs = string.Empty;
			// The title is numbered from 1, so index 0 with title "Start" shows "1. Start".
			titleIs = titleIs + (levelNow+1) +". "+ld.lm.fetchTitle(catNow, levelNow);
			titleText.text = titleIs;
			hintText.text = ld.lm.fetchHint(catNow,levelNow);
			levelMenuPieces.SetActive(true);
			SwitchAOnLayer.SetActive(false);
			SwitchAOffLayer.SetActive(true);
		}
		if (catNow >= 100 && catNow < 200) {
			menuC.editorScreen.setForCodes(ld.lm.getLevelMade(), ld.lm.getTitleMade(), ld.lm.getHintMade(), levelNow);	
		}
		
		// These are updated after the lesson choice, so the next comparison uses this build.
		levelWas = levelNow;
		catWas = catNow;
		
		
		editOn = false;
		nextOn = false;
		prevOn = true;
		
		if (catNow == 100) { 
			editOn = true;
		}  // Show the edit stuff.
		
		// Custom levels always allow next. A campaign level allows it when the following level is
		// unlocked (nonzero). On the last level of a category it allows next only when the current
		// value is 2. With playedList[0] = {2,1,0} at level 1, the next value is 0, so next is
		// off.
		if (catNow >= 100) { 
			nextOn = true;
		} else {
			if (menuC.playedList[catNow].Count > levelNow+1) {
				if (menuC.playedList[catNow][levelNow+1] == 0) {
					nextOn = false;
				} else {
					nextOn = true;
				}
			} else {
				if (menuC.playedList[catNow][levelNow] == 2) {
				
					nextOn = true;
				} else {
					nextOn = false;
				}
			}
		}
		if (nextOn) {
			nextSprite.color = new Color(1f,1f,1f);
		} else {
			// Dimmed colour for a disabled button; the values are over 255.
			nextSprite.color = new Color(103f/255f,131f/255f,161f/255f);
		}
		
		menuC.lmcW.bEdit.gameObject.SetActive(editOn);
		menuC.lmcW.bShare.gameObject.SetActive(editOn);
		prevSprite.color = new Color(1f,1f,1f);
		
		
	}

	/// <summary>
	/// Builds a level from a code string. The string is kept in fakeText so reset can rebuild it.
	/// Category and level 20 make adjustLevel treat it as a code level only when 20 is not a valid
	/// playedList index.
	/// </summary>
	public void makeFakeLevel(string levelCode) {
		fakeText = levelCode;
		clearLevel();
		
		
		levelNow = 20;
		catNow = 20;
		
		menuC.wonMenu.SetActive(false);
		levelMenuPieces.gameObject.SetActive(true);
		
		playing = true;
		hintHolder.gameObject.SetActive(false);
		fingerDrag.gameObject.SetActive(false);
		
		if (levelNow != levelWas || catNow != catWas) {
			newOneStarted();
		}

		if (showingControls && controlStyle == 0) {
			showingControls = false;
			GameObject instructions = (GameObject) Instantiate(Resources.Load("NormalControls"));
			instructions.GetComponent<Instruction>().gl = this;			
			instructionsActive = true;
			instructionsDude = instructions;
			levelMenuPieces.SetActive(false); // was faster, but always on...
		} else if (showingControls && controlStyle == 1) {
			showingControls = false;
			GameObject instructions = (GameObject) Instantiate(Resources.Load("StrangeControls"));
			instructions.GetComponent<Instruction>().gl = this;			
			instructionsActive = true;
			instructionsDude = instructions;
			levelMenuPieces.SetActive(false); // was faster, but always on...
		} else {
			menuC.innerMenu.SetActive(true);
			
			menuC.lmcW.justAppeared();
			
			theMeter.pPresent = false;
			theMeter.oPresent = false;
			theMeter.hintSet1Present = false;
			theMeter.gameObject.SetActive(false);	
			
			
			ld.makeFakeLevel(levelCode);
			ld.drawLevel();
			
			ef.findEdges(ld.currentInfo, ld);
			
			
			string titleIs = string.Empty;
			// Fields are split on ':'. "A:B:data" gives title A and hint B, and "A:data" gives
			// title A and no hint.
			if (levelCode.Split(':').Length > 1) { 
				titleIs = levelCode.Split(':')[0];
			}
			titleText.text = titleIs;
			string hintIs = string.Empty;
			if (levelCode.Split(':').Length > 2) { 
				hintIs = levelCode.Split(':')[1];
			}
			hintText.text = hintIs;
			levelMenuPieces.SetActive(true);
			SwitchAOnLayer.SetActive(false);
			SwitchAOffLayer.SetActive(true);
		} 
		levelWas = levelNow;
		catWas = catNow;
		
		
		// A code level has no neighbours, so both buttons are dimmed.
		nextOn = false;
		prevOn = false;
		
		nextSprite.color = new Color(103f/255f,131f/255f,161f/255f);
		prevSprite.color = new Color(103f/255f,131f/255f,161f/255f);
		menuC.lmcW.bEdit.gameObject.SetActive(false);
		menuC.lmcW.bShare.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Maps a category and level pair to an index into the two arrays, which are read in parallel.
	/// The default 100 is out of range, so the hint stays hidden. Slots 6, 8 and 10 are null and
	/// hide it too.
	/// </summary>
	void checkForHint(int catIs, int levelIs) {
		Sprite[] ourSprites = {hint1, hint2, hint3, hint4, hint5, hint6, null, hint8, null, hint10, null, hint12, hintN2, hintN1};
		Vector2[] hintSpots = {
			new Vector2(0.35421f, 0.32469f),	// cat 0, level 0 
			new Vector2(-0.803f, 1.06f),   // cat 0, level 1
			new Vector2(-4.785f, 1.775f),   // cat 0, level 2
			new Vector2(0.25f, -2.16f),   // cat 0, level 4
			new Vector2(-0.486f, 0.448f),   // cat 0, level 5
			new Vector2(-0.04f, -1.29f),
			new Vector2(0f, 0f),
			new Vector2(1.2988f, 1.653f),
			new Vector2(0f, 0f),
			new Vector2(2.606f, -0.533f),
			new Vector2(0f, 0f),
			new Vector2(3.552f, -1.185f),
			new Vector2(3.75f, 0.799f),   // cat 6, level 1
			new Vector2(-1.77f, 1.15f)
			};
		
		
		int theIndex = 100;
		if (catIs == 0 && levelIs == 0) { theIndex = 0; }
		if (catIs == 0 && levelIs == 1) { theIndex = 1; }
		if (catIs == 0 && levelIs == 2) { theIndex = 2; }
		if (catIs == 0 && levelIs == 4) { theIndex = 3; }
		if (catIs == 0 && levelIs == 5) { theIndex = 4; }
		if (catIs == 1 && levelIs == 1) { theIndex = 7; }
		if (catIs == 1 && levelIs == 2) { theIndex = 9; }
		if (catIs == 2 && levelIs == 0) { theIndex = 11; }
		if (catIs == 6 && levelIs == 0) { theIndex = 13; }
		if (catIs == 6 && levelIs == 1) { theIndex = 12; }
		
		// The length check comes first and short-circuits, so index 100 never reads the array.
		if (theIndex >= ourSprites.Length || ourSprites[theIndex] == null || theIndex < 0) {
			hintHolder.gameObject.SetActive(false);
		} else {
			hintHolder.sprite = ourSprites[theIndex];
			hintHolder.gameObject.SetActive(true);
			// Also need to alter the position of the hintHolder.
			hintHolder.gameObject.transform.localPosition = new Vector3(hintSpots[theIndex].x, hintSpots[theIndex].y, hintHolder.gameObject.transform.localPosition.z);
		}
		
	}

	
	public void touchCaught() {
		isDown = true;	
	}
	
	/// <summary>
	/// Strength 1 gives energy 10, 2 gives 2 and 3 gives 0.5. The token sound plays only when that
	/// colour is not already repeating, so calls from fireLaserRepeat, which set the flag first,
	/// skip it.
	/// </summary>
	public void fireLaser(int strength) {
		float energyIs = 0f;
		if (strength == 1) {
			
			if (!firingViolet) { ac.playTokenGot(); }
			ac.playViolet();
			energyIs = 10f;
		}
		if (strength == 2) {
			if (!firingOrange) { ac.playTokenGot(); }
			ac.playOrange();
			energyIs = 2f;
		}
		if (strength == 3) {
			if (!firingRed) { ac.playTokenGot(); }
			energyIs = 0.5f;
		}
		// If any nanosphere fires, the energy goes no further. Otherwise every nucleus gets it.
		// The beam is told whether it reached the nuclei: strength 1 through addV, the others
		// through addO.
		bool sentIt = tryNano(energyIs);
		if (!sentIt) {
			for (int i=0, max=quickNArray.Length; i<max; i++) {
				quickNArray[i].addEnergy(energyIs);
			}
			if (strength == 1) { bc.addV(true); } else { bc.addO(true); }
		} else {
	
			if (strength == 1) { bc.addV(false); } else { bc.addO(false); }
		}
	}
	
	/// <summary>
	/// Starts a repeat only if that colour is not already firing, and fires once at once.
	/// FixedUpdate then refires every 2 seconds until clearLevel clears the flag.
	/// </summary>
	public void fireLaserRepeat(int strength) {
		if (strength == 1 && !firingViolet) {
			firingViolet = true;
			violetCountDown = 2f;
			fireLaser(strength);
		}
		if (strength == 2 && !firingOrange) {
			firingOrange = true;
			orangeCountDown = 2f;
			fireLaser(strength);
		}
		if (strength == 3 && !firingRed) {
			firingRed = true;
			redCountDown = 2f;
			fireLaser(strength);
		}
	}
	
	/// <summary>
	/// Every sphere is tried, with no early exit, so several can fire from one shot.
	/// </summary>
	public bool tryNano(float energyIs) {
		bool gotSent = false;
		for (int i=0; i<sphereArray.Count; i++) {
			if (sphereArray[i].tryFiring(energyIs)) { gotSent = true; }
		}
		return gotSent;
	}
	
	/// <summary>
	/// The electron is parented to ld, so clearLevel's child destruction removes it. It is tracked
	/// in eArray until snatchElectron.
	/// </summary>
	public void fireElectron(int spotX, int spotY, int dirX, int dirY, bool isMuon) {
		GameObject electronIs = (GameObject) Instantiate(Resources.Load("Electron"));
		electronIs.transform.parent = ld.transform;
		
		ElectronMoving electronGo = electronIs.GetComponent<ElectronMoving>();
		electronGo.setIt(spotX, spotY, dirX, dirY, this, isMuon);
		eArray.Add(electronIs);
		ac.playElectronShot();
	}
	
	public void fireElectronShrinking(int spotX, int spotY, float dirX, float dirY, bool isMuon, float startingSize) {
		GameObject electronIs = (GameObject) Instantiate(Resources.Load("ElectronShrinking"));
		electronIs.transform.parent = ld.transform;
		
		ElectronMovingShrinking electronGo = electronIs.GetComponent<ElectronMovingShrinking>();
		electronGo.setIt(spotX, spotY, dirX, dirY, this, isMuon, startingSize);
		eArray.Add(electronIs);
		ac.playElectronShot();
	}
	
	public void snatchElectron(GameObject whoIsIt) {
		eArray.Remove(whoIsIt);
		Destroy(whoIsIt);
	}
	
	public void addingElectronHit() {
	}
	
	public void electronPickedUp() {
		electronToAddActive = false;
	}
	
	public void hidePath() {
		pathEnd.SetActive(false);
	}
	
	public void showPath(Vector2 startingPt, Vector2 endingPt) {
		pathEnd.SetActive(true);
		pathEnd.transform.position = new Vector3(endingPt.x, endingPt.y, pathEnd.transform.position.z);
	}
	
	/// <summary>
	/// The playing guard allows one death per attempt. adjustLevel(0) rebuilds the level at once,
	/// while the separate explosion object keeps animating.
	/// </summary>
	public void deathIt(Vector3 atPosition) {
		if (!playing) { return; }
		ac.playDied();
		playing = false;
		deathAnimation(atPosition);
		timesAttempted++;
		adjustLevel(0);
	}
	
	public void deathAnimation(Vector3 atPosition) {
		explodingDeath.gameObject.SetActive(true);
		explodingDeath.popIt(atPosition);
	}
	
	/// <summary>
	/// Makes a button for each id in the listed ranges, 86 in all, in rows of 8. Each step moves
	/// 2.5 across and 1.5 down. With kMinXBoard ≈ -6.667 and kMinYBoard -5 from EnforceStart, the
	/// first button sits at (-9.667, 8, 0).
	/// </summary>
	public void makeEditScreen() {
		int currX = 0; int currY = 0;
		float xJump = 2.5f;
		float yJump = 1.5f;
		
		for (int i=0; i<170; i++) {
			if (
				i<10 || 
				(i>=10 && i<=24) || 
				(i>=30 && i<=41) || (i>=50 && i<=53) || (i>=60 && i<=62) ||
				(i >= 70 && i<=72) || (i >= 80 && i<=87) || (i >= 90 && i <= 92) ||
				(i >= 130 && i <= 157)
			) {
				GameObject theO = (GameObject) Instantiate(Resources.Load("EditButton2"));
				EditButton theB = theO.GetComponent<EditButton>();
				theB.setIt(i, this);
				
				theO.transform.parent = EditScreen.transform;
				theO.transform.localPosition = new Vector3(currX*xJump+Constants.kMinXBoard-3f, -currY*yJump-Constants.kMinYBoard+3, 0);
				currX+=1;
				if (currX > 7) {
					currX = 0;
					currY+=1;
				}
			}
		}
	}
	
	/// <summary>
	/// Only works in god mode.
	/// </summary>
	public void toggleEditScreen() {
		if (!menuC.godMode) { return; }
		EditScreen.SetActive(!EditScreen.activeSelf);
	}
	
	/// <summary>
	/// Keyboard input is ignored while the share, load or editor screen is open. P, O and R act
	/// like next, back and reset and end the frame. Releasing the mouse clears isDown, which
	/// touchCaught sets.
	/// </summary>
	void Update () {
		if (menuC.shareScreen.gameObject.activeSelf) { 
			return;
		}
		if (menuC.loadScreen.gameObject.activeSelf) {
			return;
		}
		if (menuC.editorScreen.gameObject.activeSelf) {
			return;
		}
		
		if (!gameObject.activeSelf) { return; }
		
		if (Input.GetKeyDown("p")) { nextHit(); return; }
		if (Input.GetKeyDown("o")) { prevHit(); return; }
		if (Input.GetKeyDown("r")) { resetHit(); return; }
		if (Input.GetKeyDown("space")) { ld.lm.writeLevel(catNow, levelNow); }
		if (Input.GetMouseButtonUp(0)) {
			isDown = false;
		}
		if (Input.GetKeyDown(KeyCode.Tab)) { toggleEditScreen(); }
	} 
	
	/// <summary>
	/// Unlike Update, this does not stop for the editor screen. Laser timers run only while
	/// playing; the force pass runs even when not playing.
	/// </summary>
	void FixedUpdate() {
		if (menuC.shareScreen.gameObject.activeSelf) { 
			return;
		}
		if (menuC.loadScreen.gameObject.activeSelf) {
			return;
		}
		if (!gameObject.activeSelf) { return; }
		
		if (playing) {
			checkNanoSpheres();
			if (firingViolet) {
				violetCountDown -= Time.deltaTime;
				if (violetCountDown <= 0f) {
					violetCountDown = 2f;
					fireLaser(1);
				}
			}
			if (firingOrange) {
				orangeCountDown -= Time.deltaTime;
				if (orangeCountDown <= 0f) {
					orangeCountDown = 2f;
					fireLaser(2);
				}
			}
			if (firingRed) {
				redCountDown -= Time.deltaTime;
				if (redCountDown <= 0f) {
					redCountDown = 2f;
					fireLaser(3);
				}
			}
		}
		
		int i, j;
		Nucleus n1, n2;
		float iProton, jProton;
		float xDiff; float n1X; float yDiff; float n1Y; float distance2;
		float totalElectrom; float onlyMuons; float totalParticles;
		float forceIs; float forceX; float forceY;
		
		Nucleus player = null;
		
		// Refreshed each step so nuclei added or removed since the last step are included.
		quickNArray = nArray.ToArray();
		int l = quickNArray.Length;
		bool withPlayer = false;
		bool tryAttractor = false; bool bCheck = false;
		float forceA = 0f;
		float distA = 100f;
		bool myCheck;
		
		// j < i visits each unordered pair once. The force is applied equally and oppositely to
		// both.
		for (i = 0; i < l; i++) {
			n1 = quickNArray[i];
			if (n1.isPlayer) { player = n1; myCheck = true;} else {myCheck = false;}
			n1.clearForceAndFindPosition();
			// Net charge is protons minus electrons minus muons; one proton with one electron
			// gives 0.
			iProton = n1.protonCount - n1.electronCount - n1.muonCount;
			n1X = (n1.myPos.x);
			n1Y = (n1.myPos.y);
			for (j=0; j<i; j++) {
				n2 = quickNArray[j];
				if (n2.isPlayer || myCheck) { withPlayer = true; } else {withPlayer = false;}
				jProton = n2.protonCount - n2.electronCount - n2.muonCount;
				xDiff = (n1X - n2.myPos.x); yDiff = (n1Y - n2.myPos.y);
				distance2 = xDiff*xDiff + yDiff*yDiff;
				// distance2 below 2.25 means the nuclei are under 1.5 apart. Both must have waited
				// out their bond delay before tryBinding runs.
				if (distance2 < 2.25f && n1.waitToBond <= 0 && n2.waitToBond <= 0) {
					tryBinding(n1, n2);
				}
				
				totalElectrom = n1.electronCount + n2.electronCount;
				onlyMuons = n1.muonCount + n2.muonCount;
				totalParticles = totalElectrom + onlyMuons;
				bool runDefaultForce = false;
				bCheck = false;
				
				// A pair bound to each other gets no default force and is left out of the
				// indicator. A nucleus bound elsewhere, or a pair with no electrons or muons, uses
				// the default force. A nucleus still settling from this same partner also uses the
				// default force.
				if (n1.isBoundTo(n2)) {
					runDefaultForce = false;
					bCheck = true;
				} else if (!n1.isBoundToNull || !n2.isBoundToNull) {
					runDefaultForce = true;
				} else if (totalParticles == 0f) {
					runDefaultForce = true;
				} else if (n1.waitToStatic > 0 && n1.wasBoundTo == n2) {  // was what I had before.
					runDefaultForce = true;
					// Any distance2 above 12.25 makes findForce return 0, so this pair gets no
					// force.
					distance2 = 2000000000f;  // slowly, without shuddering.
				}
				
				// Nuclei with zero net charge get the weak short-range type 3. Otherwise the
				// charge product gives an inverse-square push, positive for like charges.
				if (runDefaultForce) {
					if (jProton*iProton == 0f) { 
						forceIs = findForce(3f, distance2);
					} else {
						forceIs = findForce(0f, distance2, jProton*iProton);
					}
				} else if (onlyMuons > 0 && n1.isBoundTo(n2)) {
					// Damping field from muon
					forceIs = findForce(5f, distance2);
				} else if (n1.protonCount > 1 || n2.protonCount > 1) {
					forceIs = findForce(0f, distance2, jProton*iProton);
				} else if (totalParticles == 1f) {
					forceIs = findForce(1f, distance2);
				} else if (totalParticles == 2f) {
					if (n1.outermostLayer == 1 && n2.outermostLayer == 1) { 
						forceIs = findForce(2f, distance2);
					} else if (n1.innermostLayer == 1 || n2.innermostLayer == 1) {  // two inner
						forceIs = findForce(12f, distance2);
					} else {
						forceIs = findForce(1f, distance2);
					}
				} else if (totalParticles == 3f) {
					//  use 0.25*totalParticles*totalParticles as extra...
					forceIs = findForce(0f, distance2, (1f/4f*totalParticles*totalParticles));
				} else if (totalParticles >= 4f) {
					// Three or more particles push apart by 0.25·n². Three particles give an extra
					// value of 2.25, so the force is 2.3·2.25/d² = 5.175/d².
					forceIs = findForce(0f, distance2, (1f/4f*totalParticles*totalParticles));
				} else {
					forceIs = 0f;
				}
					
				if (forceIs == 0f) {
					forceX = 0f; forceY = 0f;
				} else {
					// Dividing by the distance makes the applied force 30 times the result, along
					// the line between the nuclei. With xDiff 3, yDiff 4 and result F, forceIs is
					// 6F and the force on n1 is (18F, 24F).
					forceIs *= 30f/Mathf.Sqrt(distance2);
					
					forceX = xDiff*forceIs;
					forceY = yDiff*forceIs;
				
					// Tracks the closest pair that involves the player and is not bound together.
					// A positive force points from n2 to n1, which is a repel; a negative force
					// points from n1 to n2, which is an attract.
					if (withPlayer && !bCheck && distance2 < distA) {
						distA = distance2;
						Vector3 posN1 = n1.gameObject.transform.position;
						Vector3 posN2 = n2.gameObject.transform.position;
						if (forceIs < 0f) {
							theAttractor.setStart(posN1);
							theAttractor.setGoal(posN2);
						} else {
							theAttractor.setStart(posN2);
							theAttractor.setGoal(posN1);
						}
						forceA = forceIs;
						tryAttractor = true;
					}
				
					n1.addForceE(forceX, forceY);
					n2.addForceE(-forceX, -forceY);
				}
			}
		}
		if (tryAttractor) {
			theAttractor.turnOn();
			if (forceA >= 0f ) {
				theAttractor.setToRepel();
			} else {
				theAttractor.setToAttract();
			}
			theAttractor.setForce(forceA);
		} else {
			theAttractor.turnOff();
		}
		
		
		// Checks if one dead, etc.  
		if (player != null) {
			player.preUpdate();
		}
		
		// Nuclei in a bond are marked for redraw before their update.
		for (i=0; i<l; i++) {
			n1 = quickNArray[i];
			if (!n1.isBoundToNull) {	
				n1.settingRedraw = true;
			}
			n1.UpdateYeah();
		}
		
		
		// When a nucleus's molecule has muons and is shorter than 0.2, the molecule is destroyed.
		// One nucleus takes 2 protons plus the other's electrons and muons, and the other is
		// removed. The player is the one kept whenever it is in the pair. tryBinding refuses any
		// nucleus with 2 protons, so the merged one never bonds again.
		for (i=0; i<l; i++) {
			n1 = quickNArray[i];
			if (!n1.isBoundToNull && n1.boundTo.muonCount > 0 && n1.boundTo.lengthIs < 0.2f) {
				n2 = n1.boundTo.member1;
				if (n1 == n2) {
					n2 = n1.boundTo.member2;
				}
				n1.boundTo.destroyIt();
				
				if (n1.isPlayer) {
					n1.protonCount = 2;
					n1.drawNucleusImage();
					for (j=0; j<n2.muonCount; j++) {
						n1.addMuon();
					}
					for (j=0; j<n2.electronCount; j++) {
						n1.addElectron();
					}
					nArray.Remove(n2);
					n2.destroyMe();
					Destroy(n2.gameObject);
				} else {
					n2.protonCount = 2;
					n2.drawNucleusImage();
					for (j=0; j<n1.muonCount; j++) {
						n2.addMuon();
					}
					for (j=0; j<n1.electronCount; j++) {
						n2.addElectron();
					}
					nArray.Remove(n1);
					n1.destroyMe();
					Destroy(n1.gameObject);
				}
				// The array and its length are refreshed, so later iterations only see nuclei
				// still in nArray.
				quickNArray = nArray.ToArray();
				l = quickNArray.Length;
			}
		}
	}
	
	/// <summary>
	/// A bond needs two free nuclei, neither with 2 protons, and not a partner this nucleus is
	/// still waiting to leave. The pair must have between 1 and their total protons of electrons
	/// plus muons. Two one-proton nuclei with one electron can bond; with three they cannot.
	/// </summary>
	void tryBinding(Nucleus n1, Nucleus n2) {
		if (!(n1.isBoundToNull && n2.isBoundToNull)) { return; }
		if (n1.protonCount == 2 || n2.protonCount == 2) { return; }
		if (n1.waitToBond > 0 && n1.wasBoundTo == n2) { return; }
		if (n1.electronCount+n2.electronCount+n1.muonCount+n2.muonCount == 0f  || n1.electronCount+n2.electronCount+n1.muonCount+n2.muonCount > n1.protonCount+n2.protonCount) { return; }
		
		Molecule build = (Molecule) ScriptableObject.CreateInstance("Molecule");
		build.Init(n2, n1);
	}
	
	float findForce(float which, float whatDistance2) {
		return findForce(which, whatDistance2, 0);
	}
	
	/// <summary>
	/// Every type returns 0 beyond a distance of 3.5 (distance2 12.25). Positive results push
	/// apart, negative results pull together.
	/// </summary>
	float findForce(float which, float whatDistance2, float extraInfo) {
		float alphaUseIs;
		float difference;
		float expForce;
		if (whatDistance2 > 12.25f) { return 0f; }
		
		if (which == 0f) {
			// assuming always a nucleus / nucleus...
			return 2.3f*extraInfo/whatDistance2;
		} else if (which == 1f) {
			// Types 1, 2 and 12 have the form of a Morse force. The force is zero at the rest
			// distance (0.9375, 0.690625 or 0.53125), repulsive inside it and attractive outside
			// it. At exactly 0.9375, expForce is 1, so type 1 returns 0.
			alphaUseIs = 0.96f;
			difference = 0.9375f - Mathf.Sqrt(whatDistance2);
			expForce = Mathf.Exp(alphaUseIs*difference);
			return 1.8f*0.96f*(expForce-1f)*expForce;
		} else if (which == 11f) {
			alphaUseIs = 0.96f;
			difference = 0.9375f - Mathf.Sqrt(whatDistance2);
			expForce = Mathf.Exp(alphaUseIs*difference);
			float returnIt = 0.9f*0.96f*(expForce-1f)*expForce;
			if (whatDistance2 < 0.04f) { returnIt += 0.1f/(whatDistance2*whatDistance2);}
			return returnIt; 
		} else if (which == 2f) {
			alphaUseIs = 0.96f;
			difference = 0.690625f - Mathf.Sqrt(whatDistance2);
			expForce = Mathf.Exp(alphaUseIs*difference);
			return 1.8f*2.4f*(expForce-1f)*expForce;
		} else if (which == 12f) {
			alphaUseIs = 0.96f;
			difference = 0.53125f - Mathf.Sqrt(whatDistance2);
			expForce = Mathf.Exp(alphaUseIs*difference);
			return 1.8f*1.44f*(expForce - 1f)*expForce;
		} else if (which == 5f && whatDistance2 > 0.01f) {  // I think this is when a muon and a nucleus are together...
			return -1f/whatDistance2;
		} else if (which == 3f) {
			// A weak type with a rest distance of 1.25. Closer than 1, the 0.1/d⁴ term dominates;
			// at distance2 0.25 it adds 1.6.
			alphaUseIs = 0.16f;
			difference = 1.25f - Mathf.Sqrt(whatDistance2);
			expForce = Mathf.Exp(alphaUseIs*difference);
			float returnIt2 = 0.05f*(expForce-1f)*expForce;
			if (whatDistance2 < 1f) { returnIt2 += 0.1f/(whatDistance2*whatDistance2);}  // invisible fence thingo
			return returnIt2;
		}
		return 0f;
	}

}
