/*
 * Colours up to eight category orbs from per-category lists of level states. It shows hintBegin
 * when the first category has just been started, or else hintChoice when the second and third both
 * have.
 */
using UnityEngine;
using System.Collections.Generic;

public class OrbController : MonoBehaviour {
	public FloatingOrb orb1;
	public FloatingOrb orb2;
	public FloatingOrb orb3;
	public FloatingOrb orb4;
	public FloatingOrb orb5;
	public FloatingOrb orb6;
	public FloatingOrb orb7;
	public FloatingOrb orb8;
	public MenuControl mc;
	public MinMaker mm;
	public GameObject myWholeScreen;
	public GameObject hintBegin;
	public GameObject hintChoice;
	// Use this for initialization
	void Start () {
		
	}
	
	public void setFromList(List<List<int>> theInfo){
		hintBegin.SetActive(false);
		hintChoice.SetActive(false);
		
		
		// theInfo can hold at most eight lists, one per orb, and each orb is given its index and
		// this controller.
		FloatingOrb[]orbs = {orb1,orb2,orb3,orb4,orb5,orb6,orb7,orb8};
		
		for(int i  =0;i<theInfo.Count;i++){
			setOrb(orbs[i],theInfo[i]);
			orbs[i].myVal = i;
			orbs[i].oc = this;
		}
		
		if(checkIfJustStarted(theInfo[0])){
			hintBegin.SetActive(true);
		}else if(checkIfJustStarted(theInfo[1]) && checkIfJustStarted(theInfo[2])){
			hintChoice.SetActive(true);
		}
		
	}
	
	
	/// <summary>
	/// True when the first level has state 1 and the second has state 0, so the list needs at least
	/// two entries.
	/// </summary>
	public bool checkIfJustStarted(List<int>theInfo){
		if(theInfo[0]==1 && theInfo[1]==0){
			return true;
		}
		return false;
	}
	
	public void buttonWasHit(int which){
		
		mc.showMin(which);
	}
	
	/// <summary>
	/// A 1 marks won and visited, a 2 marks won and a 0 marks visited; hasNots means the second
	/// entry is 0. So [1,0,0] gives sprite 1, [1,2,0] sprite 3, [2,2] sprite 2 and [0,0] sprite 0.
	/// </summary>
	public void setOrb(FloatingOrb theOrb,List<int>theInfo){
		bool hasWon = false;
		bool hasVisited = false;
		bool hasNots = true;
		
		if(theInfo[1]!=0){
			hasNots = false;
		}
		for(int i = 0;i<theInfo.Count;i++){
			if(theInfo[i]==1){
				hasWon = true;
				hasVisited = true;
			}
			if(theInfo[i]==2){
				hasWon = true;
			}
			if(theInfo[i]==0){
				hasVisited = true;
			}
		}
		
		if(hasWon && hasVisited && hasNots){
			theOrb.setOrbSprite(1);
		}else if(hasWon && hasVisited && !hasNots){
			theOrb.setOrbSprite(3);
		}else if(hasWon  && !hasVisited){
			theOrb.setOrbSprite(2);
		}else{
			theOrb.setOrbSprite(0);
		}
		// Calls the orb's Update directly rather than waiting for the next frame.
		theOrb.Update();
		return;
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
