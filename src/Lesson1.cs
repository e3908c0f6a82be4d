/*
 * Runs a tap-driven intro sequence of six screens. Each call to advanceIt hides every frame
 * container and builds the next screen with iTween scale and fade tweens, plus delayed playAppear
 * coroutines started on the same delays. Screens two to five also point beingChanged at one of the
 * magText meshes and reset the digit counters. Update then rewrites that text every rendered frame
 * through writeANumber, so random digits turn into zeros from the left, one position at a time. A
 * tap after the sixth screen hands off to gl.makeLevel on the Instruction component and destroys
 * this object.
 */
using UnityEngine;
using System.Collections;

	/// <summary>
	/// Needs an Instruction component on the same GameObject, used by advanceIt and playAppear. It
	/// also needs a collider, because Unity only sends OnMouseDown to objects that have one.
	/// </summary>
	public class Lesson1 : MonoBehaviour {

	public ParticleSystem thePS;

		/// <summary>
		/// Screen containers that clearFrames switches off before a screen is shown, so only one is
		/// active at a time.
		/// </summary>
		public GameObject frame1;
		public GameObject frame2;
		public GameObject frame3;
		public GameObject frame4;
		public GameObject frame5;
		public GameObject frame6;
		public GameObject frame8;

		/// <summary>
		/// Screen elements animated in by the runFrame methods; several of them share a delay with
		/// a playAppear call.
		/// </summary>
		public GameObject youAreSmall;
		public GameObject youAreSmall1;
		public GameObject youAreSmall2;
		public GameObject tapToCont;
		public GameObject cellImage;
		public GameObject cellNotYou;
		public GameObject cellYouAre;
		public GameObject cellSmaller;
		public GameObject cellEnhance;
		public GameObject moleculeImage;
		public GameObject moleculeNotYou;
		public GameObject moleculeYouAre;
		public GameObject moleculeSmaller;
		public GameObject moleculeEnhance;
		public GameObject atomImage;
		public GameObject atomNotYou;
		public GameObject atomYouAre;
		public GameObject atomSmaller;
		public GameObject atomEnhance;
		public GameObject protonImage;
		public GameObject protonIsYou;
		public GameObject protonYouAre;
		public GameObject protonAProton;
		public GameObject protonLine1;
		public GameObject protonLine2;
		public GameObject protonLine3;
		public GameObject protonPositive;
		public GameObject protonTiny;
		public GameObject protonHeroic;
		public GameObject protonTap;
		public GameObject today;
		public GameObject youWill;
		public GameObject bondB;
		public GameObject bondO;
		public GameObject bondN;
		public GameObject bondD;
		public GameObject endTap;

		/// <summary>
		/// Elements of the final screen, shown on the sixth step.
		/// </summary>
		public GameObject f8waitText;
		public GameObject f8neverBeen;
		public GameObject f8thenYou;
		public GameObject f8crystalText;
		public GameObject f8orbItself;
		public GameObject f8orbShadow;
		public GameObject f8bubble1;
		public GameObject f8bubble2;
		public GameObject f8bubble3;
		public GameObject f8tap;

		/// <summary>
		/// Targets for the magnification counter, one for each of runFrame2 to runFrame5, in that
		/// order.
		/// </summary>
		public TextMesh magText1;
		public TextMesh magText2;
		public TextMesh magText3;
		public TextMesh magText4;

		/// <summary>
		/// TextMesh that Update rewrites; while it is null Update returns at once, and nothing
		/// counts down.
		/// </summary>
		private TextMesh beingChanged;

		/// <summary>
		/// Index of the step being shown: 0 before Start, then 1 to 6; any higher value ends the
		/// intro.
		/// </summary>
		int currentFrame;

		/// <summary>
		/// How many leading positions writeANumber prints as fixed; comma slots count toward it.
		/// Runs from 0 up to numberLength + 1, where Update stops.
		/// </summary>
		int numberTickDown;
		int numberLength;	//How long is the number is the numbersThat gets spun out

		/// <summary>
		/// Rendered frames left until numberTickDown next goes up. It is not reset when a screen
		/// changes, so a new screen starts with whatever the last one left.
		/// </summary>
		int timeToNextCorrect;

		// Use this for initialization
		void Start () {
		// Must be 0 before advanceIt, which increments first, so the first screen shown is frame 1
		// without waiting for a tap.
		currentFrame=0;
		advanceIt();

		//timeToNextCorrect Controls the rate that increased accuracy is shown on the numbers


		timeToNextCorrect=30;
		// The 15 is never used for counting: beingChanged stays null through frame 1, and frames 2
		// to 5 set their own numberLength first. The 30-frame lead before the first zero applies
		// only to the first counting screen that Update reaches.
		numberLength=15;
		numberTickDown=0;



	
		}













		/// <summary>
		/// Builds "Magnification: x1" followed by howManyDigits slots, counted down from the left.
		/// A slot whose remaining count is a multiple of 4 becomes a comma; otherwise it is "0"
		/// while correct slots remain, else a random digit. Example (9, 3): slot 9 random? No,
		/// correct is 3, so "0"; slot 8 is a comma (correct then 1); slot 7 "0"; slots 6 and 5
		/// random; slot 4 is a comma; slots 3 to 1 random. That gives "x10,0dd,ddd".
		/// </summary>
		string writeANumber(int howManyDigits, int howManyCorrect){
		string thisString="Magnification: x1";

		while(howManyDigits>0){
		// howManyDigits/4 is integer division, so the test holds only for multiples of 4; rounding
		// changes nothing. A comma slot still uses up one correct count below.
		if(howManyDigits==4*Mathf.Round(howManyDigits/4))thisString+=",";
		else if(howManyCorrect>0){thisString+="0";}
		else{int randDigits=Mathf.FloorToInt(Random.value*10);
		// Fresh random digits each call, so unsettled positions flicker every frame.
		thisString+=""+randDigits;}
		howManyDigits--;
		// Both counters drop on every slot, so howManyCorrect counts slots from the left, commas
		// included, not digits.
		howManyCorrect--;
		}
		return thisString;
		}













		// Update is called once per frame
		void Update () {

		// No counter on this screen; frames 1 and 6 leave this null.
		if(beingChanged==null)return;

		// Counting is finished. The last text written stays, with every slot fixed as "0" or ",".
		if(numberTickDown>numberLength)return;

		// Written before the tick below, so the fully fixed string (tickDown == numberLength) is
		// shown once before the guard above stops updates.
		beingChanged.text=writeANumber(numberLength,numberTickDown);

		// One more slot is fixed every 6 rendered frames. After a reset to 6, the decrement below
		// leaves 5, and the check passes again 6 frames later once it reaches 0.
		if(timeToNextCorrect<=0){numberTickDown++; timeToNextCorrect=6;}

		timeToNextCorrect--;

		}

		/// <summary>
		/// Each click or tap on this object's collider moves to the next step; tapping
		/// mid-animation skips ahead at once.
		/// </summary>
		void OnMouseDown(){
		advanceIt();
		
		}







		/// <summary>
		/// Moves one step forward and shows that screen. Steps 1 to 5 map to runFrame1 to
		/// runFrame5; step 6 maps to runFrame8.
		/// </summary>
		void advanceIt(){
		currentFrame++;
		// Past the last step, the intro ends instead of showing a screen.
		if(currentFrame>6){

			// Called before Destroy. Unity defers destruction to the end of the frame, so this
			// component and Instruction can still be reached here.
			gameObject.GetComponent<Instruction>().gl.makeLevel();

			Destroy(gameObject);

			// Skips clearFrames and the screen calls, so nothing runs on a destroyed object.
			return;
		
		}

		// Hides the old screen before the new one is switched on, so only the current container is
		// active.
		clearFrames();

		if(currentFrame==1)runFrame1();
		if(currentFrame==2)runFrame2();
		if(currentFrame==3)runFrame3();
		if(currentFrame==4)runFrame4();
		if(currentFrame==5)runFrame5();
		// Only one branch can match, because currentFrame is 1 to 6 at this point.
		if(currentFrame==6)runFrame8();
		
		}


		/// <summary>
		/// Turns off all seven containers, whichever is active; a runFrame method switches its own
		/// back on.
		/// </summary>
		void clearFrames(){

		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
		frame4.SetActive(false);
		frame5.SetActive(false);
		frame6.SetActive(false);
		frame8.SetActive(false);

		}

		/// <summary>
		/// First screen. It sets no beingChanged, so no counter runs.
		/// </summary>
		void runFrame1(){
		frame1.SetActive(true);
		



		// ScaleFrom starts each element at a near-zero x/y scale and grows it back to its authored
		// scale after the given delay. The delays stagger the elements in order.
		iTween.ScaleFrom(youAreSmall1,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.3f,"time",.05f));
		iTween.ScaleFrom(youAreSmall2,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.05f));
		iTween.ScaleFrom(tapToCont,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.5f,"time",.05f));

		// Started with the same delays as the tweens above, so each playAppear call lines up with
		// one element appearing.
		StartCoroutine(playAppear(.3f));
		StartCoroutine(playAppear(.7f));
		StartCoroutine(playAppear(1.5f));

		// Fades run with the same delays as the scales, so scale and fade start together for each
		// element.
		iTween.FadeFrom(youAreSmall1,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.3f,"time",.05f));
		iTween.FadeFrom(youAreSmall2,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.05f));
		iTween.FadeFrom(tapToCont,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.5f,"time",.05f));

		}







		/// <summary>
		/// Cell screen: the counter on magText1 starts at 0 with four slots, giving "x1,ddd". The
		/// first tick only fixes the comma, so the first visible zero comes on the second tick.
		/// </summary>
		void runFrame2(){
		frame2.SetActive(true);
		// From here Update drives this text until all four slots are fixed.
		beingChanged=magText1;

		numberLength=4;
		numberTickDown=0;



		// The main image starts at once (delay 0) and grows over 0.65 s from a tenth of its size.
		// The captions follow at 1, 1.6, 2 and 2.6 s.
		iTween.ScaleFrom(cellImage,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.0f,"time",.65f));
		iTween.ScaleFrom(cellNotYou,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1f,"time",.1f));
		iTween.ScaleFrom(cellYouAre,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.6f,"time",.1f));
		iTween.ScaleFrom(cellSmaller,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
		iTween.ScaleFrom(cellEnhance,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.6f,"time",.1f));

		// No call at 0 for the main image; only the four caption delays get one.
		StartCoroutine(playAppear(1f));
		StartCoroutine(playAppear(1.6f));
		StartCoroutine(playAppear(2f));
		StartCoroutine(playAppear(2.6f));


		// The image fade takes 0.55 s, a little shorter than its 0.65 s scale.
		iTween.FadeFrom(cellImage,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.0f,"time",.55f));
		iTween.FadeFrom(cellNotYou,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1f,"time",.1f));
		iTween.FadeFrom(cellYouAre,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.6f,"time",.1f));
		iTween.FadeFrom(cellSmaller,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
		iTween.FadeFrom(cellEnhance,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.6f,"time",.1f));

		// Shake loops without end on the enhance element; its 0.05 amplitude doubles on each later
		// screen.
		iTween.ShakePosition(cellEnhance,iTween.Hash("x",.05f,"y",.05f,"looptype","loop","easetype",iTween.EaseType.easeInOutSine,"delay",0,"time",.1f));

		}



		/// <summary>
		/// Molecule screen, built like the cell screen. Nine slots on magText2 give "x1d,ddd,ddd",
		/// and the shake amplitude is 0.1.
		/// </summary>
		void runFrame3(){
		frame3.SetActive(true);
		beingChanged=magText2;


		numberLength=9;
		numberTickDown=0;


		iTween.ScaleFrom(moleculeImage,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.0f,"time",.65f));
		iTween.ScaleFrom(moleculeNotYou,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1f,"time",.1f));
		iTween.ScaleFrom(moleculeYouAre,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.6f,"time",.1f));
		iTween.ScaleFrom(moleculeSmaller,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
		iTween.ScaleFrom(moleculeEnhance,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.6f,"time",.1f));

		StartCoroutine(playAppear(1f));
		StartCoroutine(playAppear(1.6f));
		StartCoroutine(playAppear(2f));
		StartCoroutine(playAppear(2.6f));


		iTween.FadeFrom(moleculeImage,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.0f,"time",.55f));
		iTween.FadeFrom(moleculeNotYou,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1f,"time",.1f));
		iTween.FadeFrom(moleculeYouAre,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.6f,"time",.1f));
		iTween.FadeFrom(moleculeSmaller,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.1f));
		iTween.FadeFrom(moleculeEnhance,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.6f,"time",.1f));

		iTween.ShakePosition(moleculeEnhance,iTween.Hash("x",.1f,"y",.1f,"looptype","loop","easetype",iTween.EaseType.easeInOutSine,"delay",0,"time",.1f));


		}



		/// <summary>
		/// Atom screen. Ten slots on magText3 give "x1dd,ddd,ddd", the captions come a little
		/// earlier, and the shake amplitude is 0.2.
		/// </summary>
		void runFrame4(){
		frame4.SetActive(true);
		beingChanged=magText3;

		numberLength=10;
		numberTickDown=0;

		iTween.ScaleFrom(atomImage,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.0f,"time",.65f));
		iTween.ScaleFrom(atomNotYou,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.8f,"time",.1f));
		iTween.ScaleFrom(atomYouAre,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.5f,"time",.1f));
		iTween.ScaleFrom(atomSmaller,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.9f,"time",.1f));
		iTween.ScaleFrom(atomEnhance,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.4f,"time",.1f));

		StartCoroutine(playAppear(.8f));
		StartCoroutine(playAppear(1.5f));
		StartCoroutine(playAppear(1.9f));
		StartCoroutine(playAppear(2.4f));

		iTween.FadeFrom(atomImage,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.0f,"time",.55f));
		iTween.FadeFrom(atomNotYou,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.8f,"time",.1f));
		iTween.FadeFrom(atomYouAre,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.5f,"time",.1f));
		iTween.FadeFrom(atomSmaller,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.9f,"time",.1f));
		iTween.FadeFrom(atomEnhance,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.4f,"time",.1f));

		iTween.ShakePosition(atomEnhance,iTween.Hash("x",.2f,"y",.2f,"looptype","loop","easetype",iTween.EaseType.easeInOutSine,"delay",0,"time",.1f));

		}


		/// <summary>
		/// Proton screen. Seventeen slots on magText4 give 4 commas and 13 digits:
		/// "x1d,ddd,ddd,ddd,ddd". No enhance shake runs here.
		/// </summary>
		void runFrame5(){
		frame5.SetActive(true);
		beingChanged=magText4;

		numberLength=17;
		numberTickDown=0;

		iTween.ScaleFrom(protonImage,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.0f,"time",.65f));
		iTween.ScaleFrom(protonIsYou,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.8f,"time",.05f));
		// Both captions share the 1.3 s delay, so they appear together.
		iTween.ScaleFrom(protonYouAre,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.3f,"time",.05f));
		iTween.ScaleFrom(protonAProton,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.3f,"time",.05f));
		iTween.ScaleFrom(protonLine1,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.9f,"time",.05f));
		iTween.ScaleFrom(protonPositive,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.2f,"time",.05f));
		iTween.ScaleFrom(protonLine2,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.5f,"time",.05f));
		iTween.ScaleFrom(protonTiny,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.8f,"time",.05f));
		iTween.ScaleFrom(protonLine3,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.1f,"time",.05f));
		iTween.ScaleFrom(protonHeroic,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.4f,"time",.05f));
		iTween.ScaleFrom(protonTap,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.7f,"time",.05f));

		// Only five of the caption delays get a playAppear call; elements at 1.9, 2.5, 3.1 and 3.7
		// s appear without one.
		StartCoroutine(playAppear(.8f));
		StartCoroutine(playAppear(1.3f));
		StartCoroutine(playAppear(2.2f));
		StartCoroutine(playAppear(2.8f));
		StartCoroutine(playAppear(3.4f));

		iTween.FadeFrom(protonImage,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.0f,"time",.55f));
		iTween.FadeFrom(protonIsYou,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.8f,"time",.05f));
		iTween.FadeFrom(protonYouAre,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.3f,"time",.05f));
		iTween.FadeFrom(protonAProton,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.3f,"time",.05f));
		iTween.FadeFrom(protonLine1,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",1.9f,"time",.05f));
		iTween.FadeFrom(protonPositive,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.2f,"time",.05f));
		iTween.FadeFrom(protonLine2,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.5f,"time",.05f));
		iTween.FadeFrom(protonTiny,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.8f,"time",.05f));
		iTween.FadeFrom(protonLine3,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.1f,"time",.05f));
		iTween.FadeFrom(protonHeroic,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.4f,"time",.05f));
		iTween.FadeFrom(protonTap,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.7f,"time",.05f));



		}
		/// <summary>
		/// Builds its screen with a fly-in for four letter objects. It clears beingChanged, so no
		/// counter runs.
		/// </summary>
		void runFrame6(){
		frame6.SetActive(true);
		beingChanged=null;


		iTween.ScaleFrom(today,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.3f,"time",.05f));
		iTween.ScaleFrom(youWill,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.8f,"time",.05f));

		// Each target is read from the letter's position now, before it is shifted below. The
		// tween therefore carries the letter back to where it was placed.
		iTween.MoveTo(bondB,iTween.Hash("x",bondB.transform.position.x,"y",bondB.transform.position.y,"easetype",iTween.EaseType.easeInOutSine,"delay",1.3f,"time",.55f));
		iTween.MoveTo(bondO,iTween.Hash("x",bondO.transform.position.x,"y",bondO.transform.position.y,"easetype",iTween.EaseType.easeInOutSine,"delay",1.6f,"time",.55f));
		iTween.MoveTo(bondN,iTween.Hash("x",bondN.transform.position.x,"y",bondN.transform.position.y,"easetype",iTween.EaseType.easeInOutSine,"delay",1.9f,"time",.55f));
		iTween.MoveTo(bondD,iTween.Hash("x",bondD.transform.position.x,"y",bondD.transform.position.y,"easetype",iTween.EaseType.easeInOutSine,"delay",2.2f,"time",.55f));
		// Shifts each letter 10 units off (B left, O down, N up, D right), so the delayed MoveTo
		// above slides it in from that side.
		bondB.transform.position=new Vector3(bondB.transform.position.x-10,bondB.transform.position.y,bondB.transform.position.z);
		bondO.transform.position=new Vector3(bondO.transform.position.x,bondO.transform.position.y-10,bondO.transform.position.z);
		bondN.transform.position=new Vector3(bondN.transform.position.x,bondN.transform.position.y+10,bondN.transform.position.z);
		bondD.transform.position=new Vector3(bondD.transform.position.x+10,bondD.transform.position.y,bondD.transform.position.z);

		
		iTween.ScaleFrom(endTap,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.1f,"time",.05f));

		iTween.FadeFrom(today,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.3f,"time",.05f));
		iTween.FadeFrom(youWill,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.8f,"time",.05f));
		iTween.FadeFrom(endTap,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.1f,"time",.05f));


		}


		/// <summary>
		/// Final screen. Clearing beingChanged stops the magText4 counter, even if it has not
		/// finished.
		/// </summary>
		void runFrame8(){
		frame8.SetActive(true);
		beingChanged=null;

		iTween.ScaleFrom(f8waitText,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.1f,"time",.05f));
		iTween.ScaleFrom(f8neverBeen,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.05f));
		iTween.ScaleFrom(f8thenYou,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.05f));
		iTween.ScaleFrom(f8crystalText,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.7f,"time",.05f));
		iTween.ScaleFrom(f8orbItself,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.5f,"time",.05f));
		iTween.ScaleFrom(f8orbShadow,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.5f,"time",.05f));
		iTween.ScaleFrom(f8bubble1,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",4.5f,"time",.05f));
		iTween.ScaleFrom(f8bubble2,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",5f,"time",.05f));
		iTween.ScaleFrom(f8bubble3,iTween.Hash("scale",new Vector3(.1f,.1f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",5.5f,"time",.05f));
		iTween.ScaleFrom(f8tap,iTween.Hash("scale",new Vector3(.01f,.01f,1),"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",6.6f,"time",.05f));

		// One call for each distinct delay below; the orb and its shadow share 3.5 s, so they get
		// a single call.
		StartCoroutine(playAppear(.1f));
		StartCoroutine(playAppear(.7f));
		StartCoroutine(playAppear(2f));
		StartCoroutine(playAppear(2.7f));
		StartCoroutine(playAppear(3.5f));
		StartCoroutine(playAppear(4.5f));
		StartCoroutine(playAppear(5f));
		StartCoroutine(playAppear(5.5f));
		StartCoroutine(playAppear(6.6f));

		iTween.FadeFrom(f8waitText,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.1f,"time",.05f));
		iTween.FadeFrom(f8neverBeen,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",.7f,"time",.05f));
		iTween.FadeFrom(f8thenYou,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2f,"time",.05f));
		iTween.FadeFrom(f8crystalText,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",2.7f,"time",.05f));
		iTween.FadeFrom(f8orbItself,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.5,"time",.05f));
		iTween.FadeFrom(f8orbShadow,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",3.5f,"time",.05f));
		iTween.FadeFrom(f8bubble1,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",4.5f,"time",.05f));
		iTween.FadeFrom(f8bubble2,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",5f,"time",.05f));
		iTween.FadeFrom(f8bubble3,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",5.5f,"time",.05f));
		iTween.FadeFrom(f8tap,iTween.Hash("alpha",1,"amount",0,"easetype",iTween.EaseType.easeInOutSine,"delay",6.6f,"time",.05f));

		}


		/// <summary>
		/// Waits delayIs seconds of scaled game time, then makes one playAppear call. Coroutines
		/// from an earlier screen keep running after a tap moves on.
		/// </summary>
		IEnumerator playAppear(float delayIs){

		yield return new WaitForSeconds(delayIs);

		// Looks up Instruction when the wait ends, not at start, so the component must still be on
		// this GameObject then.
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();

		}



	}
