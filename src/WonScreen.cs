/*
 * Runs the win screen. popIt resets and scales in the panel, orb and text and sets a random cheer,
 * and 0.1 s later writeIt fetches the lesson text for the won category and level and starts typing
 * it. Update types the text, slides the orb shadow from holderM towards holderL while the lesson
 * shows, and sends Space or Return to gl.nextHit. popIt clears lessonTextShowing so that writeIt
 * runs once per win.
 */
using UnityEngine;
using System.Collections;

public class WonScreen : MonoBehaviour {
	public GameObject textToPop;
	public GameObject starBurst;
	public GameObject onwardButton;
	public MenuControl menuC;
	public string[] coolPhrases;
	
	public UILabel yayText;
	public UILabel knowledgeText;
	public UILabel bylawText;
	
	public GameObject knowledgeOrb;
	public GameObject orbShadow;
	public GameObject wonBar;
	public GameObject learnMore;
	public GameObject theUIRoot;
	
	public GameObject holderL;
	public GameObject holderM;
	public GameObject clickText;

	public UIWidget starHolder;
	
	int howManyCharactersShown;
	float howManyCharactersShownF;
	string whatText;
	bool typing;
	int categoryIs;
	int levelIs;
	
	bool lessonTextShowing = false;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	 
	
	void Update () {
		
		
		if(lessonTextShowing)
		{

			// Each frame the shadow moves by 10% of the remaining x gap, so the gap shrinks by a
			// factor of 0.9 per frame. It moves only while the shadow is to the right of holderL.
			float diffDistX = orbShadow.transform.position.x-holderL.transform.position.x;

			if(diffDistX > 0.00001f)
			{
				orbShadow.transform.position = new Vector3(orbShadow.transform.position.x-diffDistX*0.1f,orbShadow.transform.position.y, orbShadow.transform.position.z);
			}

		}
		
		if(typing){
			// Counts 60 characters per second. Starting from -70, nothing shows for about 70/60 ≈
			// 1.2 s, and a 120-character text then takes 2 s.
			howManyCharactersShownF+=Time.deltaTime * 30*2;
			howManyCharactersShown = Mathf.RoundToInt(howManyCharactersShownF);
			
			// Returning here also skips the Space and Return check below during that lead-in.
			if(howManyCharactersShown<0){
				return;
			}
			
			// At the end the full text is set and the counters go to 0, until the next expandText
			// sets them back to -70.
			if(howManyCharactersShown>=whatText.Length){
				typing = false;
				howManyCharactersShown = 0;
				howManyCharactersShownF = 0;
				knowledgeText.text = whatText;
			}else{
				knowledgeText.text = whatText.Substring(0,howManyCharactersShown);
			}
		}

		if(Input.GetKeyDown(KeyCode.Space)|| Input.GetKeyDown(KeyCode.Return))
		{			
			menuC.gl.nextHit();
		}
	}
	
	public void expandText(string whatLessonText){
		typing = true;
		whatText = whatLessonText;
		howManyCharactersShown = -70;
		
		howManyCharactersShownF = -70;
	}
	
	public void setOrbWiggle(){
		// Each part starts at its positive angle and ping-pongs to the negative one, ±10° over
		// 1.55 s and ±20° over 2.7 s, so the two swing out of step.
		knowledgeOrb.transform.localRotation = Quaternion.Euler (new Vector3(0,0,10));
		iTween.RotateTo(knowledgeOrb, 
		                iTween.Hash("rotation",new Vector3(0,0,-10),"islocal",true,"easetype",
		             iTween.EaseType.easeInOutSine,"time",1.55f,"looptype",iTween.LoopType.pingPong));
		orbShadow.transform.localRotation = Quaternion.Euler (new Vector3(0,0,20));
		iTween.RotateTo(orbShadow, 
		                iTween.Hash("rotation",new Vector3(0,0,-20),"islocal",true,"easetype",
		             iTween.EaseType.easeInOutSine,"time",2.7f,"looptype",iTween.LoopType.pingPong));
	}
	
	public void popIt(int catIs, int levIs){
		categoryIs = catIs;
		levelIs = levIs;
		
		setOrbWiggle();
		
		
		
		lessonTextShowing = false;
		
		typing = false;
		
		howManyCharactersShown = -70;
		
		howManyCharactersShownF = -70;
		whatText = "";
		
		knowledgeText.text = "";
		
		// Scales are set to 1 first because ScaleFrom tweens from the given scale back to the
		// current one, which must be the resting size.
		onwardButton.transform.localScale = new Vector3(1,1,1);
		textToPop.transform.localScale = new Vector3(1,1,1);
		starBurst.transform.localScale = new Vector3(1,1,1);
		
		this.transform.localScale = new Vector3(1,1,1);
		
		orbShadow.transform.position = holderM.transform.position;
		
		bylawText.gameObject.SetActive (false);
		learnMore.SetActive(false);
		
	iTween.ScaleFrom(this.gameObject, iTween.Hash("scale",new Vector3(0.1f,0.1f,1f),"amount",0,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0f,"time",0.35f));
		iTween.ScaleFrom(textToPop, iTween.Hash("scale",new Vector3(0.1f,0.1f,1f),"amount",0,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.2f,"time",0.35f));
		iTween.ScaleFrom(starBurst, iTween.Hash("scale",new Vector3(0.1f,0.1f,1f),"amount",0,"easetype",
		             iTween.EaseType.easeInOutSine,"delay",0.2f,"time",0.35f));

		wonBar.transform.localScale = new Vector3(1,1,1);
		knowledgeOrb.transform.localScale = new Vector3(1,1,1);
		orbShadow.transform.localScale = new Vector3(1,1,1);

		iTween.ScaleFrom(knowledgeOrb, iTween.Hash("scale",new Vector3(0.1f,0.1f,1f),"amount",0,"easetype",
		             iTween.EaseType.easeInBounce,"delay",0.2f,"time",0.3f));
		iTween.ScaleFrom(orbShadow, iTween.Hash("scale",new Vector3(0.1f,0.1f,1f),"amount",0,"easetype",
		             iTween.EaseType.easeInBounce,"delay",0.2f,"time",0.3f));
		
		orbShadow.transform.localScale = new Vector3(1,1,1);
		
		bylawText.text = "Star-of-Wisdom Says:";
		
		rewriteSuccessText();
		
		StartCoroutine(pauseWrite());

	}
	
	IEnumerator pauseWrite(){
		yield return new WaitForSeconds(0.1f);
		
		writeIt();
		
	}
	
	public void writeIt(){

		// Keeps the lesson from being fetched and typed twice for one win.
		if(lessonTextShowing){
			return;
		}
		
		menuC.gl.ac.playPChew();
		
		lessonTextShowing = true;
		learnMore.SetActive(true);
		bylawText.gameObject.SetActive (true);
		expandText(menuC.gl.ld.lm.fetchLearnedText(categoryIs,levelIs));

		
	}
	
	public void rewriteSuccessText(){
		
		coolPhrases = new string[]{"All Charged Up!",
			"Nice-o-trope!","Electr-ON FIRE!","Use E Force!","na-NO WAY!",
			"Up and Atom!","Molecool!","Like a Pro-ton!"};
		
		// Random.value times 8, floored, picks a phrase; for example, 0.3 gives 2.4, which selects
		// index 2.
		int whichToUse = Mathf.FloorToInt(Random.value*coolPhrases.Length);
		yayText.text = coolPhrases[whichToUse];
		
	}
}
