/*
 * Builds the level-picker screen for a built-in category, a page of the player's own levels or a
 * page of server levels. It fetches level states and titles, lays out one orb per level and, for
 * small sets, links neighbouring opaque orbs with beams. The current view is encoded in catShown:
 * 0 to 7 for built-in categories, 100 plus the page for own levels and 200 plus the page for
 * server levels, with serverInstead telling the two paged kinds apart. The paging buttons, reset
 * and orb clicks decode that value again.
 */
using UnityEngine;
using System.Collections.Generic;

public class MinMaker : MonoBehaviour {
	public List<FloatingOrb>orbList;
	public List<FloatingBeam>beamList;
	public UISprite titleSprite;
	public UILabel titleLabel;
	
	public int catShown;
	public OrbController oc;
	public MenuControl mc;
	public GameObject myWholeScreen;
	
	public GameObject prevButton;
	public GameObject nextButton;
	public GameObject trashButton;
	public GameObject loadButton;
	
	public TrashControl tc;
	public GameObject subTitle;
	
	public bool serverInstead;


	public void turnOffTrash(){

		tc.turnOff ();
	}
	
	public void loadHit(){

		mc.loadScreen.showLoad("paste text here");
		mc.loadScreen.gameObject.SetActive(true);
	}
	
	public void trashToggle(bool toWhat){
		for(int i= 0;i<orbList.Count;i++){
			orbList[i].setTrash(toWhat);
		}
	}
	
	/// <summary>
	/// Turns a clicked slot into a level index for mc.levelHit, with 13 slots per own-level page
	/// and 15 per server page. On catShown 102, slot 4 becomes category 100 with index 4 + 2*13 =
	/// 30. On 201, slot 3 becomes category 200 with index 3 + 15 = 18. Built-in categories pass the
	/// slot unchanged.
	/// </summary>
	public void buttonWasHit(int which){


			if(catShown>=100 && !serverInstead){
				mc.levelHit(100,which+(catShown-100)*13);
			}else if(catShown>=200 && serverInstead){
				mc.levelHit(200,which+(catShown-200)*15);
			}else{
				mc.levelHit(catShown,which);
			}
	}
	
	public void showRound(int whichNumber,List<int>infoList){
		serverInstead = false;
		catShown = whichNumber;
		setTitle();
		
		subTitle.SetActive (false);
		prevButton.SetActive(false);
		nextButton.SetActive(false);
		trashButton.SetActive(false);
		loadButton.SetActive(false);
		
		setAll(infoList,null);
	}
	
	/// <summary>
	/// Reset, next and previous strip the 100 or 200 offset to recover the page, then redisplay the
	/// same page, the next one or the previous one.
	/// </summary>
	public void resetHit(){
		if(serverInstead){
			showRoundServer(catShown-200);
		}else{
			
			showRoundMade(catShown-100);
		}
	}
	public void nextHit(){
		if(serverInstead){
			showRoundServer(catShown-200+1);
		}else{
			
			showRoundMade(catShown-100+1);
		}
	}
	public void prevHit(){
		if(serverInstead){
			showRoundServer(catShown-200-1);
		}else{
			
			showRoundMade(catShown-100-1);
		}
	}
	

	public void showRoundMade(int whichNumber){
		catShown =whichNumber+100;
		serverInstead = false;
		subTitle.SetActive (false);
		prevButton.SetActive(whichNumber>0);
		// The last page is the one holding the new-level slot. For example, 25 levels give 25/13 =
		// 1, so Next appears on page 0 only.
		nextButton.SetActive(whichNumber<Mathf.CeilToInt(mc.gl.ld.lm.howManyUserLevels()/13));
		trashButton.SetActive(true);
		
		loadButton.SetActive(true);
		
		setTitle();
		int startI = whichNumber*13;
		int[]levelStates = mc.gl.ld.lm.fetchInfoMade(startI,13,false);
		// Trash mode survives only when some level on the page has a state above 1; otherwise it
		// is switched off on the orbs and on tc.
		bool nothingIsGreaterThanOne = true;
		List<int>listOfLevels = new List<int>();
		for(int i =0;i<levelStates.Length;i++){
			if(levelStates[i]>1){
				nothingIsGreaterThanOne = false;
			}
			listOfLevels.Add(levelStates[i]);
		}
		string[] giveTitles = mc.gl.ld.lm.fetchListOfTitlesMade(startI,13,false);
		setAll(listOfLevels,giveTitles);	
		// This must come after setAll, which has just replaced every orb in orbList.
		if(tc.isOn() && !nothingIsGreaterThanOne){
			trashToggle(true);
		}else{
			trashToggle(false);
			tc.turnOff();
		}
	}
	
	public void showRoundServer(int whichNumber){
		catShown =whichNumber+200;
		serverInstead = true;
		subTitle.SetActive (true);
		prevButton.SetActive(whichNumber>0);
		// With integer division, 31 server levels give 30/15 = 2, so Next shows on pages 0 and 1.
		nextButton.SetActive(whichNumber<Mathf.CeilToInt((mc.gl.ld.lm.howManyServerLevels()-1)/15));
		trashButton.SetActive(false);
		
		loadButton.SetActive(false);
		
		setTitle();
		int startI = whichNumber*15;
		
		
		int[]levelStates = mc.gl.ld.lm.fetchInfoMade(startI,15,true);
		List<int>listOfLevels = new List<int>();
		for(int i =0;i<levelStates.Length;i++){
			listOfLevels.Add(levelStates[i]);
		}
		string[] giveTitles = mc.gl.ld.lm.fetchListOfTitlesMade(startI,15,true);
		setAll(listOfLevels,giveTitles);	
		trashToggle(tc.isOn());
	}
	
	public void backHit(){
		mc.showMax();	
	}
	
	public void setTitle(){
		if(catShown==0){
			titleLabel.text = "Atoms";
		}else if (catShown==1){
			titleLabel.text = "Molecules";
		}else if (catShown==2){
			titleLabel.text = "Lasers 1";
		}else if (catShown==3){
			titleLabel.text = "Lasers 2";
		}else if (catShown==4){
			titleLabel.text = "Heat";
		}else if (catShown==5){
			titleLabel.text = "Muons";
		}else if (catShown==6){
			titleLabel.text = "Nanospheres";
		}else if (catShown==7){
			titleLabel.text = "Van der Waals";
		}else if (catShown>=100){
			if(serverInstead){
				titleLabel.text = "Player-made";
				
			}else{
				titleLabel.text = "Your Levels";
				
			}
		}
	}
	
	/// <summary>
	/// Destroys each orb and beam GameObject before dropping it from its list, or creates the lists
	/// if they are null, so setAll always starts from empty lists.
	/// </summary>
	public void clearIt(){
		if(orbList == null){
			orbList = new List<FloatingOrb>();
		}else{
			while(orbList.Count>0){
				Destroy(orbList[0].gameObject);
				orbList.RemoveAt(0);
			}
		}
		if(beamList==null){
			beamList = new List<FloatingBeam>();
		}else{
			while(beamList.Count>0){
				Destroy(beamList[0].gameObject);
				beamList.RemoveAt(0);
			}
		}
	}
	
	/// <summary>
	/// Whether titles are given decides the setup call. With titlelist, orb i gets i+100 and
	/// titlelist[i], so titlelist must hold at least goList.Count entries. Without it, orb i gets
	/// i+1 and no title.
	/// </summary>
	public void setAll(List<int>goList,string[] titlelist){
		clearIt();
		Vector3[]theLocs = setOfPositions(goList.Count);
		bool isServer = false;
		if(titlelist!=null){
			isServer = true;
		}
		for(int i =0;i<theLocs.Length;i++){
			GameObject orb = (GameObject)Instantiate(Resources.Load("MenuItems/Orb"));
			FloatingOrb fo = orb.GetComponent<FloatingOrb>();
			// Scale is reset after parenting because changing the parent keeps the world scale,
			// which can leave a different local scale.
			orb.transform.parent = this.transform;
			
		    if(isServer){
				fo.setMeUp(goList[i],i+100,0,i,this,theLocs[i],titlelist[i]);
			}else{
				fo.setMeUp(goList[i],i+1,0,i,this,theLocs[i],null);
			}
			
			orb.transform.localScale = new Vector3(1,1,1);
			orbList.Add(fo);
		}
		
		// Beams are drawn only for six or fewer orbs, each fully opaque orb being linked to the
		// one before it.
		if(orbList.Count>6){
			return;
		}
		
		for(int i =1;i<orbList.Count;i++){
			if(i!=6){
				if(orbList[i].orbSprite.color.a==1){
					GameObject beam = (GameObject)Instantiate(Resources.Load("MenuItems/Bars"));
					FloatingBeam fb = beam.GetComponent<FloatingBeam>();
					beam.transform.parent = this.transform;
					fb.setMe(orbList[i-1].gameObject,orbList[i].gameObject);
					beam.transform.localScale = new Vector3(1,1,1);
					beamList.Add(fb);
				}
			}
		}
	}
	
	
	public Vector3[] setOfPositions(int howMany){
		
		Vector3[] theArray = new Vector3[howMany];
		
		// For more than six orbs, rows of five start at x = -0.5*4*152 = -304, so x runs -304,
		// -152, 0, 152, 304, with rows at y = 120, -48 and -216. sY stays 0, so the flips leave
		// the rows straight. The first two loops fill indices 0 to 9, so this branch needs at
		// least 10 slots.
		if(howMany>6){
		
			 float ty = 120;
			 float tx = 152;
			 float numInRow = 4;
			
			float startX = -0.5f*numInRow*tx;
			
			float sY = 0*ty;
			
			float addY = ty;
			
			for(int i =0;i<5;i++){
				theArray[i] = new Vector3(startX+i*tx,sY+addY,0);
				sY *= -1; 
			}
			
			addY = -0.4f*ty;
			sY *= -1;
			for(int i =5;i<10;i++){
				theArray[i] = new Vector3(startX+(i-5)*tx,sY+addY,0);
				sY *= -1; 
			}
			
			addY = -1.8f*ty;
			sY *= -1;
			for(int i =10;i<theArray.Length;i++){
				theArray[i] = new Vector3(startX+(i-10)*tx,sY+addY,0);
				sY *= -1; 
			}
			
			
		}else{
			
			
		    // For six or fewer orbs, one centred row zigzags. With 4 orbs, startX = -0.5*3*136 =
		    // -204, giving x = -204, -68, 68, 204 and y = 60, -60, 60, -60. With 0 orbs the array
		    // is empty.
		    float ty = 120; 
			 float tx = 136;
			  float numInRow = howMany-1;
			
			float startX = -0.5f*numInRow*tx;
			
			
			
			float startY = 0.5f*ty ;
				for(int i =0;i<theArray.Length;i++){
				theArray[i] = new Vector3(startX+i*tx,startY,0); 
			    startY *= -1; 
			}
			
		}
		
		
		return theArray;
	}
	
	void Start () {
		
	}
	
	void Update () {
	
	}
}
