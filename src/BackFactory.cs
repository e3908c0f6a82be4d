using UnityEngine;

public class BackFactory : MonoBehaviour {

	public bool playing;

	// Use this for initialization
	void Start () {
		// Front layer is opaque at full scale. Back layer is 40% alpha at 0.75 scale.
		createBackground(18, new Color(1,1,1,1), 1f, 0f);
		createBackground(19, new Color(1,1,1,0.4f), 0.75f, 0.1f);
	}



	// Update is called once per frame
	void Update () {
	
	}

	void createBackground(int toLayer, Color toColor, float scaleMe, float depthIs) {


		float sizeIsX = 2.4f*scaleMe;
		float sizeIsY = 2.4f*scaleMe;

		// Fills a view 10 units tall. At 16:9 this gives 17.78 wide, 8 columns and a spacing of
		// 2.22.
		float xToMake = Screen.width*1f/Screen.height*10;
		float yToMake = 10;
		//the correct amount of dust should be enough to fill the background
		int theCountX = Mathf.CeilToInt(xToMake/sizeIsX);
		int theCountY = Mathf.CeilToInt(yToMake/sizeIsY);

		// Spacing is stretched so a whole number of cells spans the view exactly.
		sizeIsX = xToMake/theCountX;
		sizeIsY = yToMake/theCountY;

		//extra rows and columns so we can wrap around the edge
		theCountX = theCountX+2;
		theCountY = theCountY+2;

		// Half the padded grid. FloatingMolecule wraps at these bounds, so the tiling stays
		// seamless.
		float maxX = 0.5f*theCountX*sizeIsX;
		float maxY = 0.5f*theCountY*sizeIsY;

		for (int i=0; i<theCountX; i++) {
			for (int j=0; j<theCountY; j++) {

				GameObject theDust = (GameObject)Instantiate( Resources.Load("BonusUI/WeeMolecule"));
				theDust.transform.parent = this.gameObject.transform;
				float xIs = (i-0.5f*theCountX + (Random.value-0.5f)*0.4f)*sizeIsX;
				float yIs = (j-0.5f*theCountY + (Random.value-0.5f)*0.4f)*sizeIsY;

				// Smaller scale gives larger z, so the faint layer sits behind.
				theDust.transform.localPosition = new Vector3(xIs,yIs,(1-scaleMe));


				float actualSizeIs = scaleMe - Random.value*0.1f;

				theDust.transform.localScale = new Vector3(actualSizeIs,actualSizeIs,1);

				theDust.GetComponent<SpriteRenderer>().color = toColor;

				FloatingMolecule fd = theDust.GetComponent<FloatingMolecule>();
				fd.theBFactory = this;
				fd.maxX = maxX;
				fd.maxY = maxY;
				theDust.layer = toLayer;

			}
		}

	}

}
