/*
 * Runs the in-game level editor. The map is a flat row-major array of tile codes, one per cell of
 * a Constants.kWidth by Constants.kHeight grid, kept together with a title and a hint. setAll or
 * setForCodes load these; chooseMe picks a code and hitMe writes it into a cell, after which
 * drawMap re-skins the changed TileLabel tiles and rebuilds the wall-edge pieces. showCode and
 * loadHit exchange levels as compressed strings through ld.lm and the share and load screens.
 * setPause is shared by the loaders and the input callbacks so that text written by code is not
 * taken for a user edit.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditorControl : MonoBehaviour
{

	public LevelDrawing ld;
	public GameObject hoverTile;
	public ShareScreen ss;
	public LoadScreen ls;
	public GameObject theScrollView;
	
	public int currentLev;
	
	/// <summary>
	/// Holds the wall-edge pieces made by createTheWalls. clearWalls creates the list on its first
	/// call, so it has to run before addWall.
	/// </summary>
	private List<GameObject> theWalls;
	
	private bool isDown;
	/// <summary>
	/// Working map, one code per cell: cell (x, y) is at index x + y * Constants.kWidth.
	/// </summary>
	private int[] mapAsSheStands;
	/// <summary>
	/// One TileLabel per map cell, indexed the same way as the map; it stays null until the first
	/// drawMap builds it.
	/// </summary>
	private TileLabel[] allTheSprites;
	private bool toRedraw;
	public GameObject tileHolder;
	public UIAtlas theAtlas;
	
	public UILabel titleLabel;
	public UIInput titleInput;
	public UILabel hintLabel;
	public UIInput hintInput;
	
	/// <summary>
	/// Code placed by hitMe; -1 means nothing has been chosen, and clicks are ignored.
	/// </summary>
	private int whatAdding = -1;
	
	private float tileSizeIs;
	
	private float upperLeftX;
	private float upperLeftY;
	/// <summary>
	/// Raised while code itself writes the title and hint inputs, so the change callbacks ignore
	/// those writes.
	/// </summary>
	private bool setPause;
	
	private string titleAsSheStands;
	private string hintAsSheStands;
	
	/// <summary>
	/// Whether the left mouse button is held; Update refreshes it every frame.
	/// </summary>
	public bool mdown;
	
	public UnlockedScreen invalidBar;
	
	/// <summary>
	/// Shows the share screen with the current level as a compressed code string. editsToLM is
	/// called before writeLevelMade reads slot currentLev, and the level list is hidden while the
	/// share screen is up.
	/// </summary>
	public void showCode ()
	{
		ss.gameObject.SetActive (true);
		


	
		ld.gl.menuC.editsToLM ();

		string stringIs = ld.lm.writeLevelMade (currentLev);			
		
		ss.showShare (ld.lm.compressIt (stringIs), 0);
		
		theScrollView.SetActive (false);
		
	}

	/// <summary>
	/// Closes both the share screen and the load screen, whichever is open, and brings the level
	/// list back.
	/// </summary>
	public void hideCode ()
	{
		ss.gameObject.SetActive (false);
		ls.gameObject.SetActive (false);
		
		theScrollView.SetActive (true);
	}
	
	
	/// <summary>
	/// The compressed code and its decompressed text must each pass a validity check; a failure at
	/// either step shows invalidBar. theStyle picks the destination: 0 overwrites the slot being
	/// edited; 1 appends at index howManyUserLevels (with 3 user levels the new one lands in slot
	/// 3) and opens it; 2 appends to the server list without touching the screens; 3 appends to the
	/// user list and calls fromLoadScreen without hiding the screens. A valid code with any other
	/// style returns without doing anything.
	/// </summary>
	public void loadHit (string levelCode, int theStyle)
	{
		if (ld.lm.checkValidityOfCompressedString (levelCode)) {
			Debug.Log ("decompress valid");
		
			string toPut = ld.lm.decompressIt (levelCode);
		
			Debug.Log (toPut);
		
			if (ld.lm.checkValidityOfDecompressedString (toPut)) {
				if (theStyle == 0) { //load it into the level editor
					ld.lm.putLevelMadeText (currentLev, toPut, false);
	
					hideCode ();
		
					ld.gl.menuC.fromLoadScreen ();
				} else if (theStyle == 1) { //add it to the users levels and start to edit it
					
					currentLev = ld.lm.howManyUserLevels ();

					ld.lm.putLevelMadeText (currentLev, toPut, false);
					
					hideCode ();
		
					ld.gl.menuC.fromLoadScreen ();
				} else if (theStyle == 2) { //put it on the server
					currentLev = ld.lm.howManyServerLevels ();

					ld.lm.putLevelMadeText (currentLev, toPut, true);
				} else if (theStyle == 3) { //move the user's current level to the bottom
					currentLev = ld.lm.howManyUserLevels ();
					
					ld.lm.putLevelMadeText (currentLev, toPut, false);
					
					ld.gl.menuC.fromLoadScreen ();
				}
				// This return keeps a valid load from reaching invalidBar below.
				return;
			}
		} 
		//invalid hit
		invalidBar.showMe ();
			
			
	}
	
	/// <summary>
	/// Records the title unless setPause is up. Unlike hintChanged, it does not write back into the
	/// input or the label.
	/// </summary>
	public void titleChanged (string newTitle)
	{
		if (setPause) {
			return;
		}
		
		titleAsSheStands = newTitle;
		
		
		
		
	}
	
	/// <summary>
	/// setPause is raised so that, if writing hintInput.value calls back into hintChanged, the
	/// nested call returns at once. The stored hint and the displayed text go through different
	/// purge methods, so they can differ by a trailing newline.
	/// </summary>
	public void hintChanged (string newHint)
	{
		if (setPause) {
			return;
		}
		
		setPause = true;
		hintAsSheStands = purgeTheHint (newHint);
		
		hintInput.value = purgeTheHintFinal (newHint);
		
		hintLabel.text = purgeTheHintFinal (newHint);
		
		setPause = false;
	
	}
	
	/// <summary>
	/// Limits the hint to two lines: any third and later lines are joined onto the second without
	/// line breaks, so "a\nb\nc\nd" becomes "a\nbcd". A lone trailing newline after one line is
	/// also dropped: "a\n" splits into "a" and "" and returns "a".
	/// </summary>
	private string purgeTheHint (string inputS)
	{
		
		string[] toS = inputS.Split ('\n');
		
		if (toS.Length == 2 && toS [1].Length == 0) {
			return toS [0];	
		}
				
		if (toS.Length >= 3) {
			string toRet = toS [0] + "\n" + toS [1];
						
			for (int i = 2; i < toS.Length; i++) {
				toRet += toS [i];
			}
		
			return toRet;
		} 
		
		return inputS;
	}
	
	
	/// <summary>
	/// Does the same two-line merge as purgeTheHint but keeps a single trailing newline, so "a\n"
	/// comes back unchanged.
	/// </summary>
	private string purgeTheHintFinal (string inputS)
	{
		string[] toS = inputS.Split ('\n');
				
		if (toS.Length >= 3) {
			string toRet = toS [0] + "\n" + toS [1];
						
			for (int i = 2; i < toS.Length; i++) {
				toRet += toS [i];
			}
		
			return toRet;
		} 
		
		return inputS;
	}
	
	/// <summary>
	/// Returns the working array itself, so a caller that changes it changes the editor's map.
	/// </summary>
	public int[] getMap ()
	{
		return mapAsSheStands;
	}
	
	
	public string getTitle ()
	{
		return titleAsSheStands;
	}

	
	public string getHint ()
	{
		return hintAsSheStands;
	}
	
	/// <summary>
	/// Moves the single hover highlight onto the given tile and shows it.
	/// </summary>
	public void hoverMe (GameObject theGO)
	{
		hoverTile.transform.position = theGO.transform.position;

		hoverTile.SetActive (true);
	}
	
	/// <summary>
	/// Hides the highlight only if it still sits on this tile. Leaving an old tile after the
	/// pointer has already entered a new one therefore keeps the new highlight.
	/// </summary>
	public void unhoverMe (GameObject theGO)
	{
		if (theGO.transform.position == hoverTile.transform.position) {
			hoverTile.SetActive (false);
		}
	}

	/// <summary>
	/// Builds one EditorTile prefab per cell under tileHolder. The repeated subtraction gives x = i
	/// % kWidth and y = i / kWidth: with a width of 10, i = 23 gives x 3 and y 2, at local position
	/// (-471 + 3*40, -351 + 2*40) = (-351, -271). Row 0 sits at the lowest local y.
	/// </summary>
	private void createAllTheTiles ()
	{
		tileSizeIs = 46;
		// The second assignment wins, so tiles are spaced 40 apart.
		tileSizeIs = 40;

		upperLeftX = -471;
		upperLeftY = -351;
		
		allTheSprites = new TileLabel[Constants.kWidth*Constants.kHeight];
		
		for (int i = 0; i < allTheSprites.Length; i++) {
			
			GameObject newGO = (GameObject)GameObject.Instantiate (Resources.Load ("LevelEditor/EditorTile"));
			
			allTheSprites [i] = newGO.GetComponent<TileLabel> ();
			

			
			newGO.transform.parent = tileHolder.transform;

			int findX = i;
			int findY = 0;
			
			while (findX >= Constants.kWidth) {
				findX -= Constants.kWidth;
				findY += 1;
			}

			// Starting every tile at 1 makes drawMap's change test redraw each cell whose code is
			// not 1. Cells holding 1 keep the prefab's look on the first draw.
			allTheSprites [i].whatAmINow = 1;
			allTheSprites [i].myX = findX;
			allTheSprites [i].myY = findY;
			allTheSprites [i].theEC = this;


			// Tiles on the outer ring are deactivated, so only inner cells are seen and clicked.
			if (findX == 0 || findX == Constants.kWidth-1 || findY == 0 || findY == Constants.kHeight-1) {
				
			
				
				newGO.SetActive (false);
				
			}

			newGO.transform.localScale = new Vector3 (1, 1, 1);
			newGO.transform.localPosition = new Vector3 (upperLeftX + findX * (tileSizeIs), upperLeftY + findY * (tileSizeIs), newGO.transform.localPosition.z);
			
		}

			
		
		
	}
	
	/// <summary>
	/// Creates the tiles on first use, then re-skins only the cells whose code differs from what
	/// the tile shows. The wall pieces, by contrast, are destroyed and rebuilt from the whole map
	/// on every call.
	/// </summary>
	private void drawMap ()
	{
		
		
		
		if (allTheSprites == null) {
			createAllTheTiles ();
		}


		clearWalls ();		
		
		for (int i = 0; i < allTheSprites.Length; i++) {
			
			if (allTheSprites [i].whatAmINow != mapAsSheStands [i]) {
				
				allTheSprites [i].whatAmINow = mapAsSheStands[i];
				drawWithSprite (allTheSprites [i], mapAsSheStands[i]);
			}
			
		}
		
		
		createTheWalls ();
	}
	
	
	/// <summary>
	/// Chooses a sprite name, rotation and depth from the code, then sets the tile's visibility.
	/// Depth is 10 by default, 13 for codes 10 to 12, and 14 for guns and codes 80 to 87. A code
	/// with no branch keeps an empty name, and the sprite is hidden if the atlas has nothing under
	/// that name.
	/// </summary>
	private void drawWithSprite (TileLabel theTile, int theImageI)
	{
		theTile.whatAmINow = theImageI;
		float rotation = 0;
		int depthIs = 10;
		string spriteToPut = string.Empty; 
		//theImageI is the integer in the tileMap
	
		if (theImageI == -2) {
			spriteToPut = "lsdjfa";			
		}
		
		if (theImageI == -1) {
			spriteToPut = "lsdjfa";			
		}

		if (theImageI == 0) {
			spriteToPut = "aspofiasidn";			
		}
		
		if (theImageI == 1) {
			spriteToPut = "lsdjfa";			
		}
		
		if (theImageI == 2) { //goal
			spriteToPut = "goal";			
		}
		
		if (theImageI == 3) {
			spriteToPut = "spike";			
		}

		
		if (theImageI == 4) {
			spriteToPut = "player0";			
		}

		if (theImageI == 5) {
			spriteToPut = "player1";			
		}

		if (theImageI == 6) {
			spriteToPut = "proton0";			
		}

		if (theImageI == 7) {
			spriteToPut = "proton1";			
		}

		if (theImageI == 8) {
			spriteToPut = "proton0M";			
		}

		if (theImageI == 9) {
			spriteToPut = "proton1M";			
		}
		
		if (theImageI == 10) {
			spriteToPut = "nanoSmall";	
			depthIs = 13;
		}

		if (theImageI == 11) {
			spriteToPut = "nanoMed";	
			depthIs = 13;
		}

		if (theImageI == 12) {
			spriteToPut = "nanoBig";	
			depthIs = 13;
		}
		
		
		
		if (theImageI == 22) {
			spriteToPut = "laserV";			
		}

		if (theImageI == 23) {
			spriteToPut = "laserO";			
		}
		
		
		
		// The gun codes share one sprite turned by rotation: 30 and 130 use 90 degrees, 31 and 131
		// use 180, 32 and 132 use -90, and 33 and 133 use 0.
		if (theImageI == 30) {
			spriteToPut = "gunDown";	
			rotation = 90;
			depthIs = 14;
		}
		
		if (theImageI == 31) {
			spriteToPut = "gunDown";	
			rotation = 180;
			depthIs = 14;
		}
		
		if (theImageI == 32) {
			spriteToPut = "gunDown";	
			rotation = -90;
			depthIs = 14;
		}
		
		if (theImageI == 33) {
			spriteToPut = "gunDown";	
			rotation = 0;
			depthIs = 14;
		}
		
		
		if (theImageI == 130) {
			spriteToPut = "mGunDown";	
			rotation = 90;
			depthIs = 14;
		}
		
		if (theImageI == 131) {
			spriteToPut = "mGunDown";	
			rotation = 180;
			depthIs = 14;
		}
		
		if (theImageI == 132) {
			spriteToPut = "mGunDown";	
			rotation = -90;
			depthIs = 14;
		}
		
		if (theImageI == 133) {
			spriteToPut = "mGunDown";	
			rotation = 0;
			depthIs = 14;
		}
				
		
		if (theImageI == 51) {
			spriteToPut = "switch";			
		}
		
		if (theImageI == 52) {
			spriteToPut = "wallA";			
		}
		
		
		if (theImageI == 70) {
			spriteToPut = "spikeOff";			
		}
		
		if (theImageI == 71) {
			spriteToPut = "spikeMed";			
		}
		
		if (theImageI == 72) {
			spriteToPut = "spikeOn";			
		}
		
		if (theImageI == 80) { //helper 
			spriteToPut = "filter1r";
			depthIs = 14;
		}

		if (theImageI == 81) { //helper 
			spriteToPut = "filter1d";
			depthIs = 14;
		}

		if (theImageI == 82) { //helper 
			spriteToPut = "filter1l";
			depthIs = 14;
		}

		if (theImageI == 83) { //helper 
			spriteToPut = "filter1u";
			depthIs = 14;
		}

		if (theImageI == 84) { //helper 
			spriteToPut = "filter2r";
			depthIs = 14;
		}

		if (theImageI == 85) { //helper 
			spriteToPut = "filter2d";
			depthIs = 14;
		}

		if (theImageI == 86) { //helper 
			spriteToPut = "filter2l";
			depthIs = 14;
		}

		if (theImageI == 87) { //helper 
			spriteToPut = "filter2u";
			depthIs = 14;
		}
		
		if (theImageI == 90) {
			spriteToPut = "switchV";			
		}
		
		
		UISpriteData theSprite = theAtlas.GetSprite (spriteToPut);
		
		// For -1 and -2, the showTexture call below still runs after hideAll, because only 1 and
		// 80 to 87 take the hideTexture branch.
		if (theImageI == -1 || theImageI == -2 || theImageI == 1) {
			theTile.hideAll ();
		} 
		
		if (theImageI == 1 || theImageI == 80 || theImageI == 81 || theImageI == 82 || theImageI == 83 || theImageI == 84 || theImageI == 85 || theImageI == 86 || theImageI == 87) {
			theTile.hideTexture ();
		} else {
			theTile.showTexture ();
		}
		
		// Code 1 never shows a sprite even though it is given a name.
		if (theSprite != null && theImageI != 1) { //1 is a wall
			theTile.mySprite.spriteName = spriteToPut;
			theTile.mySprite.MakePixelPerfect ();
			theTile.showSprite ();
			theTile.mySprite.depth = depthIs;
			
			theTile.mySprite.gameObject.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
				
			
		} else {
			theTile.hideSprite ();
		}
		
		
	}

	void Update ()
	{
		mdown = Input.GetMouseButton (0);
	}

	
	/// <summary>
	/// Adds an edge piece wherever a wall-type cell meets a non-wall cell. Each cell is compared
	/// with the next index (index + 1, rotation 0) and with the cell one row on (index + kWidth,
	/// rotation 90). The x &lt; kWidth-1 test stops index + 1 from wrapping into the next row, and
	/// the row and column tests skip pairs lying along the outer ring. Example: a wall at i beside
	/// an empty cell at i + 1 adds one piece at rotation 0.
	/// </summary>
	private void createTheWalls ()
	{
		for (int i = 0; i < mapAsSheStands.Length; i++) {
			int findX = i % Constants.kWidth;
			int findY = i / Constants.kWidth;
			
			if (findX < Constants.kWidth-1 && findY != 0 && findY != Constants.kHeight-1 && (isWallType (mapAsSheStands [i]) != isWallType (mapAsSheStands [i + 1]))) {
				addWall (i, 0);
			}
		
			if (findY < Constants.kHeight-1 && findX != 0 && findX != Constants.kWidth-1 && (isWallType (mapAsSheStands [i]) != isWallType (mapAsSheStands [i + Constants.kWidth]))) {
				addWall (i, 90);
			}
		}
	}
	
	/// <summary>
	/// Code 1 and the eight codes 80 to 87 count as walls for edge building.
	/// </summary>
	private bool isWallType (int inputIs)
	{
		if (inputIs == 1) {
			return true;	
		}
		
		if (inputIs >= 80 && inputIs <= 87) {
			return true;	
		}
		
		return false;
		
	}
	
	
	/// <summary>
	/// Places an edge piece under tileHolder, half a tile (20) from the cell's centre toward its
	/// neighbour: rotation 0 moves it along +x and 90 along +y. A tile at (-351, -271) with
	/// rotation 0 therefore gets a piece at (-331, -271). Depth 11 draws the piece above default
	/// tiles at 10 and below depths 13 and 14.
	/// </summary>
	public void addWall (int centerTile, int dirIs)
	{
		GameObject newWall = (GameObject)GameObject.Instantiate (Resources.Load ("LevelEditor/WallTest"));
		
		newWall.transform.parent = tileHolder.transform;
		
		newWall.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, dirIs));
		
		newWall.transform.localScale = new Vector3 (1, 1, 1);
		
		UISprite theSprite = newWall.GetComponent<UISprite>();
		
		theSprite.depth = 11;
		
		float baseX = 0;
		float baseY = 0;
		
		GameObject centerGO = allTheSprites [centerTile].gameObject;
		baseX = centerGO.transform.localPosition.x;
		baseY = centerGO.transform.localPosition.y;
		
		float otherX = 0;
		float otherY = 0;

		if (dirIs == 0) {
			otherX = 20;	
		}
		if (dirIs == 90) {
			otherY = 20;	
		}
		if (dirIs == 180) {
			otherX = -20;	
		}
		if (dirIs == 270) {
			otherY = -20;	
		}
				
		newWall.transform.localPosition = new Vector3 (baseX + otherX,baseY + otherY, 0);

		theWalls.Add (newWall);
	}

	/// <summary>
	/// The first call only creates the empty list; later calls destroy every piece and empty the
	/// list.
	/// </summary>
	private void clearWalls ()
	{	
		
		if (theWalls == null) {
			theWalls = new List<GameObject> ();
			return;
		}
		
		
		while (theWalls.Count > 0) {
			GameObject.Destroy (theWalls [0]);
			theWalls.RemoveAt (0);
		}
		
	}
	
	private void setMap ()
	{
		mapAsSheStands = new int[Constants.kWidth*Constants.kHeight];
		
		for (int i = 0; i < mapAsSheStands.Length; i++) {
			mapAsSheStands [i] = Mathf.FloorToInt (Random.value * 100);
		}	
	}
	
	/// <summary>
	/// Loads a level without drawing it. setPause is held while the labels and inputs are written,
	/// so the change callbacks ignore those writes.
	/// </summary>
	public void setForCodes (int[] currSetup, string currTitle, string currHint, int whichLev)
	{
		setMap (currSetup);
		
		setPause = true;
		
		titleAsSheStands = currTitle;
		hintAsSheStands = currHint;
		
		currentLev = whichLev;
		
		titleLabel.text = currTitle;
		hintLabel.text = currHint;
		titleInput.value = currTitle;
		hintInput.value = currHint;
		
		setPause = false;
	}
	
	/// <summary>
	/// Loads the level the same way as setForCodes, then calls drawMap.
	/// </summary>
	public void setAll (int[] currSetup, string currTitle, string currHint, int whichLev)
	{
		setMap (currSetup);
		
		setPause = true;
		
		titleAsSheStands = currTitle;
		hintAsSheStands = currHint;
		
		currentLev = whichLev;
		
		titleLabel.text = currTitle;
		hintLabel.text = currHint;
		titleInput.value = currTitle;
		hintInput.value = currHint;
		
		setPause = false;
		
		drawMap ();
		
	}
	
	/// <summary>
	/// Copies into a new array of kWidth*kHeight entries, so later edits never touch the caller's
	/// array. A shorter source is padded with 0, and extra entries are ignored.
	/// </summary>
	private void setMap (int[] currSetup)
	{
		mapAsSheStands = new int[Constants.kWidth*Constants.kHeight];
		
		for (int i = 0; i < mapAsSheStands.Length; i++) {
			if (i < currSetup.Length) {
				mapAsSheStands [i] = currSetup [i];			
			} else {
				mapAsSheStands [i] = 0;
			}
		}			
	}
	
	
	public void chooseMe (int whichTo)
	{
		whatAdding = whichTo;
		
		
	}
	
	
	/// <summary>
	/// Writes the chosen code into cell (myX, myY) and redraws. Goal and player tiles are kept
	/// unique by clearing them first: with a 4 at cell A, placing 5 at cell B turns A into 0 and B
	/// into 5.
	/// </summary>
	public void hitMe (int myX, int myY)
	{

		if (whatAdding == -1) {
			return;
		}

		if (whatAdding == 2) {
			clearThis (2); //clear out old goal
		}
		
		if (whatAdding == 4 || whatAdding == 5) {
			clearThis (4); //clear out other players
			clearThis (5); //clear out other players
		}		
		
		mapAsSheStands [myX + myY * Constants.kWidth] = whatAdding;
		
		
		toRedraw = true;
		
		drawMap ();
	}
	
	
	/// <summary>
	/// Sets every cell holding the code to 0 without redrawing; hitMe redraws afterwards.
	/// </summary>
	public void clearThis (int whichToClear)
	{
		for (int i = 0; i < mapAsSheStands.Length; i++) {
			if (mapAsSheStands [i] == whichToClear) {
				mapAsSheStands [i] = 0;
			}
			
		}
		
		
		
		
	}
	
}
