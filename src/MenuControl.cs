/*
 * Drives the menu screens and stores level progress for the eight built-in categories.
 * makePlayList unpacks a PlayerPrefs digit string into playedList, one inner list per category,
 * where safeSet raises a 0 to 1 and beatLevel writes 2. beatLevel and checkUnlocking apply the
 * same category unlock rules, and reSave writes the list back in the order makePlayList reads it.
 * hideAll is the one switch that leaves a single screen active, and most show methods call it and
 * then re-enable what they need. Levels are entered through levelHit, where categories 100–199 are
 * made levels and 200 and above are server levels.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuControl : MonoBehaviour {

public GameObject titleMenu;
public GameObject aboutMenu;
public GameObject maxMenu;
public GameObject minMenu;
public GameObject wonMenu;
public GameObject levelMenu;
public GameObject levelMenuW;

public ShareScreen shareScreen;
public LoadScreen loadScreen;
public EditorControl editorScreen;

public RequestParameters rp;

public BackFactory theBFactory;

public OrbController maxController;
public MinMaker minController;
public GameLoop gl;

public int lastMinShown;
public GameObject innerMenu;


public GameObject wonScreenIs;
public WonScreen wonDude;

public GameObject menuMute;


public bool godMode;
public bool demoMode;


public LevelMenuC lmc;
public LevelMenuC lmcW;

public GameObject popUpScreen;
	
	
public UnlockedScreen unlockedScreen;
public UnlockedScreen invalidScreen;
public ServerControl sc;
/// <summary>
/// PlayerPrefs key holding the progress string; a different key starts from fresh progress.
/// </summary>
string keyCheck = "ProgressIs3";


/// <summary>
/// Indexed [category][level], holding 0, 1 or 2 per level; rebuilt whole by makePlayList.
/// </summary>
public List <List <int> > playedList;

	private bool fakeLevelExists;
	private string fakeLevelString;

	private int timerBetweenChecks;

	public GameObject upcomingStuff;

	public GameObject bonusLevel;

	string username = "Guest";
	string gameAuthToken = string.Empty;

	bool isKongregate = false;
	int userId = 0;

	public UISprite extraButton;

public void makePlayList()
{
	//makes the lists
	string valuesOut = string.Empty;
	// On first run the seed string has 1 as its first digit and 0 for the rest, so only level 0 of
	// category 0 starts available.
	if (!PlayerPrefs.HasKey(keyCheck))
	{
		valuesOut = "10000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
		PlayerPrefs.SetString(keyCheck, valuesOut);
	}
	else
	{
		valuesOut = PlayerPrefs.GetString(keyCheck);
	}
	
	//set the list to 0's unless it's written
	int[] starterList = new int[valuesOut.Length];

	for (int i = 0; i<starterList.Length;i++)
		{
			// Each character is read as one digit; a non-digit character makes int.Parse throw.
			starterList[i] = int.Parse(valuesOut[i].ToString());
		}

	
	//transfer the list of integers into the playedList Thing.
	playedList = new List <List <int> >();
	// Characters are consumed in category order, so with a round length of 6 for category 0,
	// category 1 begins at character index 6.
	int sizeOfThisRound = 6;
	int starterListPointer = 0;
	for (int i = 0; i < 8; i++)
	{
		playedList.Add(new List<int>()); //new round of max
		
		sizeOfThisRound = gl.ld.lm.fetchRoundLength(i);
		for (int j = 0; j < sizeOfThisRound; j++)
		{
			// A stored string shorter than the total of all round lengths is padded with 0; extra
			// characters are ignored.
			if (starterListPointer >= starterList.Length){
				playedList[i].Add(0);
			}
			else{
				playedList[i].Add(starterList[starterListPointer]);
			
			}
			starterListPointer++;
		
		}
	}

// Re-applying the unlock rules after loading opens any category whose prerequisites are already
// beaten in the saved string.
checkUnlocking();

}


/// <summary>
/// Joins every digit in category order, matching the read order in makePlayList, so save and load
/// agree as long as round lengths stay the same.
/// </summary>
public void reSave()
{
	//puts all of the playedList items into one string and then saves it.
	string allKindsOfLevel = string.Empty;
	for (int i = 0; i<playedList.Count;i++)
	{
	for (int j = 0; j<playedList[i].Count;j++)
		{
			allKindsOfLevel = allKindsOfLevel + string.Empty + playedList[i][j];
		}
	}
	
	
	
	PlayerPrefs.SetString(keyCheck, allKindsOfLevel);
	
		
}

public void clearHit()
	{
		popUpScreen.SetActive(true);
		gl.ac.playButton();
	}
	
	public void hidePopUp()
	{
		popUpScreen.SetActive(false);
		gl.ac.playButton();
	}

/// <summary>
/// Writes the seed string directly and rebuilds playedList from it, rather than going through
/// reSave.
/// </summary>
public void resetProgress()
{
	gl.ac.playButton();
	
	string allKindsOfLevel = "10000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
	PlayerPrefs.SetString(keyCheck, allKindsOfLevel);
		
	
	makePlayList();
	hidePopUp();
	
}

public void unlockAll()
{
	gl.ac.playButton();
	
	// Every digit is 2, so each level loads as beaten and checkUnlocking has nothing left to open.
	string allKindsOfLevel = "22222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222222";
	PlayerPrefs.SetString(keyCheck, allKindsOfLevel);

	
	makePlayList();
}

/// <summary>
/// Treats the last level of a category being 2 as that category beaten, so categories 0, 1, 2 and 4
/// must each hold at least one level or Count-1 becomes -1.
/// </summary>
public void checkUnlocking()
{
	
	/*programming standings
	category 0 beats the game.
	-At this point, sets category 1 & 2 as unlocked.
	
	category 1 & 2 both unlock category 3, 5, 6
	
	category 1 unlocks levels: 4
	
	cat 4 unlocks: cat 7.
	
	*/
	
	//check category zero.
	if (playedList[0][playedList[0].Count-1]==2)
	{
		safeSet(1,0);
		safeSet(2,0); //Can always be... any level 0
	}
	
	  	//____  checking for beating game and unlocking things!	 	
	if (!demoMode)
	{
		
		// In demo mode only the category 0 rule applies; categories 3 to 7 stay as stored.
		if ((playedList[1][playedList[1].Count-1] == 2)&&(playedList[2][playedList[2].Count-1] == 2))
		{
			safeSet(3,0);
			safeSet(5,0);
			safeSet(6,0);
		}
		
		if (playedList[1][playedList[1].Count-1]==2)
		{
			safeSet(4,0);
		}
		
		if (playedList[4][playedList[4].Count-1]==2)
		{
			safeSet(7,0);
		}
	}
	//___///////////////
	
	
}

/// <summary>
/// Only promotes 0 to 1, so a beaten level is never downgraded and repeated calls change nothing.
/// </summary>
private void safeSet(int whichCat, int whichLev)
{
	if (playedList[whichCat][whichLev] == 0)
	{
		playedList[whichCat][whichLev] = 1;
	}
}


/// <summary>
/// Category 200 is reported to the level manager first; it then fails the range check like every
/// category past playedList.Count, so made and server levels are not stored here.
/// </summary>
public void beatLevel(int whichCat, int whichLev)
{
	//update the level.
	if (whichCat == 200)
		gl.ld.lm.beatThisServerLevel();
	
	if ((whichCat < 0)||(whichCat >=playedList.Count)||(whichLev < 0)||(whichLev >= playedList[whichCat].Count))	
	return;
	
	playedList[whichCat][whichLev] = 2;
	
	// A non-final level unlocks the next one in its category; the final one applies the same
	// category rules as checkUnlocking.
	if (whichLev < playedList[whichCat].Count-1)
	{
		safeSet(whichCat,whichLev+1);
	}
	else
	{
		if (whichCat == 0)
		{
			safeSet(1,0);
			safeSet(2,0);	 
		}
		
		
		//____  checking for beating game and unlocking things!	 	
		if (!demoMode)
		{
			if (whichCat == 1)
			{
				safeSet(4,0);
				// Categories 3, 5 and 6 need both 1 and 2 finished, so whichever of the two is
				// finished second triggers them.
				if (playedList[2][playedList[2].Count-1] == 2)
				{
					safeSet(3,0);
					safeSet(5,0);
					safeSet(6,0);
				}
			}
			if (whichCat == 2)
			{
				if (playedList[1][playedList[1].Count-1] == 2)
				{
					safeSet(3,0);
					safeSet(5,0);
					safeSet(6,0);
				}
			}
			
			
			if (whichCat == 4)
			{
				safeSet(7,0);
			}
		}
		//___///////////////
	}
	
	//when a level is beaten, it unlocks the next levels.

	//save it.
	reSave();
}


public void moreInfoPressed()
{
	
	// Web player builds open the link through page JavaScript in a new tab; other builds use
	// OpenURL.
	if (!Application.isWebPlayer)
	{
	Application.OpenURL("http://www.partner.example/games/bondbreaker_lessons");
	}
	else
	{
		Application.ExternalEval("window.open('http://www.partner.example/games/bondbreaker_lessons','_blank')");
	}
}

/// <summary>
/// While the reset pop-up is open this button closes it and unlocks everything instead of opening a
/// link.
/// </summary>
public void ttgPressed()
{
	if (popUpScreen.activeSelf)
	{
	
	popUpScreen.SetActive(false);
	unlockedScreen.showMe();
	
	unlockAll();
	return;
	}
	
	if (!Application.isWebPlayer)
	{
	Application.OpenURL("http://www.studio.example");
	}
	else
	{
		Application.ExternalEval("window.open('http://www.studio.example','_blank')");
	}
	
}

public void melvodorPressed()
{
	// With godMode set this button unlocks everything instead of opening a link.
	if (godMode)
	{
		unlockAll();
		return;
	}
	
	if (!Application.isWebPlayer)
	{
	Application.OpenURL("http://www.partner.example/");
	}
	else
	{
		Application.ExternalEval("window.open('http://www.partner.example/','_blank')");
	}
}

public void contestPressed()
{
	if (!Application.isWebPlayer)
	{
	Application.OpenURL("http://studio.example/blog/bond-builder-contest/");
	}
	else
	{
		Application.ExternalEval("window.open('http://studio.example/blog/bond-builder-contest/','_blank')");
	}
}



public void learnMoreSpecific()
{
	// Appends category, "n" and level as the anchor, so category 2 level 5 ends in "#2n5".
	string toActual = "http://www.partner.example/games/bondbreaker_lessons#";
	
	toActual+=gl.catNow + "n";
	toActual+=gl.levelNow + "";
	
	if (!Application.isWebPlayer)
	{
	Application.OpenURL(toActual);
	}
	else
	{
		Application.ExternalEval("window.open('" + toActual + "','_blank')");
	}
}


/// <summary>
/// Hands the still-compressed "lvl" request value to the editor with mode 3, only after isValid has
/// passed.
/// </summary>
public void tryToLoadFromURL()
{
	if (!doesTry())
		{
			Debug.Log("doesn't exist");
			return;
		}
	if (!isValid())
	{
		Debug.Log ("isn't valid");
		return;
	}
	else
	{
		editorScreen.loadHit(RequestParameters.GetValue("lvl"),3);
	}
}

private bool doesTry()
{
		if (RequestParameters.HasKey("lvl"))
		{
			return true;
		}
		
		return false;		
}

private bool isValid()
{
	//is it completely valid? Decompresses properly?
	string theString = RequestParameters.GetValue("lvl");
	
	if (!isStringValid(theString))
		return false;
	
	return true;
}




/// <summary>
/// Sets up the screens the same way levelHit does, but builds the level from fakeLevelString
/// instead of catNow and levelNow.
/// </summary>
public void tryToLoadFake()
{
	checkForFakeLevel();

	if (!fakeLevelExists)
	{
		invalidScreen.showMe();
		return;

	}


	hideAll(null);
	menuMute.SetActive(false);
	gl.ac.playButton();
	theBFactory.playing = true;
	gl.gameObject.SetActive(true);
	innerMenu.SetActive(false);
	levelMenu.SetActive(false);
	levelMenuW.SetActive(false);
	lmc.hideExtras();
	lmcW.hideExtras();
	
	gl.explodingDeath.clearIt();
	
	// With lastMinShown at -1, leaving this level through showMinFromLevel returns to the title
	// screen.
	lastMinShown = -1;

	gl.makeFakeLevel(fakeLevelString);
}
	
	/// <summary>
	/// Both checks must pass: the compressed text itself, then the result of decompressing it.
	/// </summary>
	private bool isStringValid(string levelCodeC)
		{
			//is it completely valid? Decompresses properly?
		
		if (!gl.ld.lm.checkValidityOfCompressedString(levelCodeC))
		{
			return false;
		}
			
			if (!gl.ld.lm.checkValidityOfDecompressedString(gl.ld.lm.decompressIt(levelCodeC)))
			{
				return false;
			}
			
			return true;
		}

/// <summary>
/// Clears the flag first, so any early return leaves fakeLevelExists false; the level text is only
/// stored once every step succeeds.
/// </summary>
private void checkForFakeLevel()
{
	fakeLevelExists = false;
	if (!RequestParameters.HasKey("lvl"))
		return;
		
	string theString = RequestParameters.GetValue("lvl");

	Debug.Log (theString);
		
	if (!isStringValid(theString))
		return;

		// Turns the text into bytes, LZF-decompresses them and rejects output shorter than 2 bytes
		// before decoding it as UTF-8.
		byte [] buffer = StringByte.fullConversionToByte(theString);
		byte [] decompBuffer = CLZF2.Decompress(buffer);
		
		if (decompBuffer.Length < 2)
			return;
		
		string decompBack = System.Text.Encoding.UTF8.GetString(decompBuffer);
		
	fakeLevelExists = true;
	fakeLevelString = decompBack;
}

private void checkForFakeLevelQuick()
{

}


private bool detectPiracy()
{
	if (!Application.isWebPlayer)
		return false;	

return false;
}



// Use this for initialization
void Start () {
	if (detectPiracy())
	{
		Application.ExternalEval("document.location='www.studio.example';");
	}
	
Application.runInBackground = true;
	Application.targetFrameRate = 30;
	// gl is started before makePlayList, which reads round lengths through gl.
	gl.EnforceStart();
	makePlayList();
	
	
	// showTitle plays the button sound, which this flag pair suppresses at startup.
	gl.ac.fakeMuted = true;
	showTitle();
	gl.ac.fakeMuted = false;
	
	timerBetweenChecks = 10;
	
	rp.setIt();
	
}

public void serverOpen(bool really)
{
	if (!really)
	return;
}

public void serverLevelsHit()
{
	//switch out of everything.
	hideAll(sc.gameObject);
	
	//show the background and explosion.
	sc.EnforceStart();
}

void Update()
{

}

/// <summary>
/// For made levels, asking for the index equal to the current count appends a blank level first, so
/// the slot one past the end creates a new one.
/// </summary>
public void levelHit(int categoryIs, int levelIs)
{
	if ((categoryIs >= 100)&&(categoryIs < 200)&&(levelIs ==gl.ld.lm.howManyUserLevels()))
	{
		gl.ld.lm.addBlank();
	}
	
	
	
	// hideAll turns off the playing flag and mute button, and the following lines switch gameplay
	// back on.
	hideAll(null);
	menuMute.SetActive(false);
	
	gl.ac.playButton();
	
	
	
	
	theBFactory.playing = true;
	gl.gameObject.SetActive(true);
	innerMenu.SetActive(false);
	levelMenu.SetActive(false);
	levelMenuW.SetActive(false);
	lmc.hideExtras();
	lmcW.hideExtras();
	
	
	gl.explodingDeath.clearIt();
	
	
	
	
	// makeLevel reads catNow and levelNow, so they must be set before it runs.
	gl.levelNow = levelIs;
	gl.catNow = categoryIs;
	
	gl.makeLevel();
	
}

public void showMax()
{
	// From a made or server list this returns to the title and resets catShown instead of opening
	// the category map.
	if (minController.catShown >= 100)
	{
		showTitle();
		
		minController.catShown = 0;
		return;
	}
	
	gl.ac.playButton();
	
	gl.clearLevel();
	
	maxController.setFromList(playedList);
	
	hideAll(maxMenu);
	menuMute.SetActive(true);
}

public void showMinFromLevel()
{
	
	gl.ac.playButton();
	
	gl.clearLevel();
	
	gl.levelWas = -1;
	hideAll(minMenu);
	
	if (lastMinShown == -1)
	{
		showTitle();
		return;
	}
	
	if ((gl.catNow >=100)&&(gl.catNow < 200))
	{
		// Made levels are grouped 13 per round and server levels 15 per round, so made level 27
		// belongs to round 2.
		int roundIs = gl.levelNow/13;
		minController.showRoundMade(roundIs);
	}
	else if (gl.catNow >=200)
	{
		int roundIs = gl.levelNow/15;
		minController.showRoundServer(roundIs);
	}
	else
	{
		// Built-in categories return to the list last opened through showMin.
		List <int> theList = playedList[lastMinShown];
		minController.showRound(lastMinShown,theList);
	}
	
	menuMute.SetActive(true);
}

public void showMin(int which)
{
	lastMinShown = which;
	
	
	gl.levelWas = -1;
	
	gl.ac.playButton();
	//check to see if it's locked...
	if (playedList[which][0]!=2)
	{
		//play the first level
		levelHit(which,0);
	}
	
	else
	{
		hideAll(minMenu);
		
		List <int> theList = playedList[which];
		minController.showRound(which,theList);
		menuMute.SetActive(true);
	}
}


public void showMinEditorFirst()
{
	showMinEditor(0);
}

public void showMinEditor(int which)
{
	minController.turnOffTrash();
	lastMinShown = which;
	
	gl.levelWas = -1;
	
	gl.ac.playButton();
	
	
	hideAll(minMenu);
	
	minController.showRoundMade(which);
	
	menuMute.SetActive(true);
	
	
}

public void showMinServerFirst()
{
	showMinServer(0);
}

public void showMinServer(int which)
{
	minController.turnOffTrash();
	
	lastMinShown = which;
	
	gl.levelWas = -1;
	
	gl.ac.playButton();
	
	
	hideAll(minMenu);
	
	minController.showRoundServer(which); //which round we're playing. is an int, unlike the max which is a list.
	
	menuMute.SetActive(true);
}

public void showTitleFromLevel()
{
	
	//clear the level
	gl.clearLevel();
		gl.levelWas = -1;
	gl.ac.playButton();
	hideAll(titleMenu);
}


public void showTitle()
{
	gl.ac.playButton();
	hideAll(titleMenu);
}
/// <summary>
/// Each screen stays active only if it is the one passed, so null hides them all; playing and the
/// mute button are always cleared, and callers re-enable them afterwards.
/// </summary>
public void hideAll(GameObject shownGO)
{
	titleMenu.SetActive(titleMenu == shownGO);
	aboutMenu.SetActive(aboutMenu == shownGO);
	innerMenu.SetActive(innerMenu == shownGO);
	maxMenu.SetActive(maxMenu == shownGO);
	minMenu.SetActive(minMenu == shownGO);
	levelMenu.SetActive(levelMenu == shownGO);
	levelMenuW.SetActive(levelMenuW == shownGO);
	wonMenu.SetActive(wonMenu == shownGO);
	theBFactory.playing = false;
	popUpScreen.SetActive(popUpScreen == shownGO);
	menuMute.SetActive(false);
	editorScreen.gameObject.SetActive(editorScreen.gameObject == shownGO);
	shareScreen.gameObject.SetActive(shareScreen.gameObject == shownGO);
	loadScreen.gameObject.SetActive(loadScreen.gameObject == shownGO);
	sc.gameObject.SetActive(sc.gameObject == shownGO);
	//everything off except shown.
}

public void showAbout()
{
	gl.ac.playButton();
	hideAll(aboutMenu);
	menuMute.SetActive(true);
}

/// <summary>
/// Does not call hideAll, so the level stays in place under the win screen.
/// </summary>
public void showWonMenu(int catIs,int levIs)
{
	
	wonMenu.SetActive(true);
	
	levelMenu.SetActive(false);
	levelMenuW.SetActive(false);
	
	wonDude.popIt(catIs,levIs);
}

/// <summary>
/// Saves and starts the edited level, steps with gl.nextHit, and reopens the editor for the new
/// level unless that step left the list screen showing.
/// </summary>
public void nextHitInEdit()
{
	
	fromEditScreen();
	

		gl.nextHit();

		
		
		
		if (minMenu.activeSelf)
			return;
		
			
	toEditScreen();
		
}

public void prevHitInEdit()
{
	
	fromEditScreen();
	
	
		gl.prevHit();
	
	
	
		if (minMenu.activeSelf)
			return;

			toEditScreen();
	
}

/// <summary>
/// Loads the editor fields for gl.levelNow from the level manager before clearing the running
/// level.
/// </summary>
public void toEditScreen()
{
	hideAll(editorScreen.gameObject);
	editorScreen.setAll(gl.ld.lm.getLevelMade(),gl.ld.lm.getTitleMade(),gl.ld.lm.getHintMade(),gl.levelNow);
	gl.clearLevel();
	gl.levelWas = -1;
	menuMute.SetActive(false);
}

public void fromEditScreen()
{
	
	editsToLM();
	levelHit(100,editorScreen.currentLev);
}

public void fromLoadScreen()
{
	
	levelHit(100,editorScreen.currentLev);
}

/// <summary>
/// Copies the editor content into the level manager, writes it into slot currentLev and saves all
/// made levels.
/// </summary>
public void editsToLM()
{
	
	gl.ld.lm.setLevelMade(editorScreen.getMap());
	gl.ld.lm.setTitleMade(editorScreen.getTitle());
	gl.ld.lm.setHintMade(editorScreen.getHint());
	
	gl.ld.lm.rewriteMadeLevel(editorScreen.currentLev);
	
	gl.ld.lm.saveWhatsMade();
}


/// <summary>
/// Expects id, name and token separated by "|"; a non-numeric id or fewer than three parts throws.
/// </summary>
void OnKongregateAPILoaded(string userInfoString) {
	
	isKongregate = true;
	
	// Split the resulting string on the | character,
    // which separates the individual values.
    var userInfoParams = userInfoString.Split("|"[0]);

    // Store the values in a relevant place for your game
    userId = int.Parse(userInfoParams[0]);
    username = userInfoParams[1];
    gameAuthToken = userInfoParams[2];
}
}
