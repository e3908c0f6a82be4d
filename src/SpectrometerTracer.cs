/*
 * Builds wall objects that span between pairs of same-colored markers on the board grid.
 * makeSpectroList pairs each marker with its nearest facing partner and createSpectro instantiates
 * a stretched prefab at their midpoint. allTheSpectrometers tracks the created objects so
 * setDisplayStrength can update them and clearIt can destroy them.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpectrometerTracer : MonoBehaviour {

public List<Spectrometer> allTheSpectrometers;

public void setDisplayStrength(int howBig)
{
if (allTheSpectrometers == null)
	return;

for (int i = 0; i < allTheSpectrometers.Count; i++)
	{
		allTheSpectrometers[i].displayAsItIs(howBig);
	}
}


public void clearIt()
{
if (allTheSpectrometers == null)
return;

// Removes from the front until empty, so entries whose object is already gone are dropped too.
while (allTheSpectrometers.Count>0)
	{
		if (allTheSpectrometers[0] != null)
			Destroy(allTheSpectrometers[0].gameObject);
		allTheSpectrometers.RemoveAt(0);
	}

}

/// <summary>
/// Maps a grid cell to the center of that cell in board space at 2/3 unit per tile; cell (0,0)
/// lands a third of a unit in from each board minimum.
/// </summary>
public Vector2 convertGridToScreen(Vector2 inputIs)
{

	float tileSizeIs = 0.6666667f;
	float screenXStart = Constants.kMinXBoard;
	float screenYStart = Constants.kMinYBoard;
	
	return new Vector2((inputIs.x+0.5f)*tileSizeIs+screenXStart,(inputIs.y+0.5f)*tileSizeIs+screenYStart);


}

/// <summary>
/// Each Vector4 holds grid x and y, color in z and facing type 0 to 3 in w; matched pairs are
/// removed from the caller's list.
/// </summary>
public void makeSpectroList(List <Vector4> theList)
{
	Vector2 currentDir = new Vector2(0,0);
	
	for (int i = 0; i<theList.Count;i++)
	{
		//find the thing closest in range to this, based on the direction defined.
		Vector4 currentV = theList[i];
		int whichType = Mathf.RoundToInt(currentV.w);
		int whichColor = Mathf.RoundToInt(currentV.z);
		if (whichType == 0)
			currentDir = new Vector2(-1,0);
		if (whichType == 1)
			currentDir = new Vector2(0,1);
		if (whichType == 2)
			currentDir = new Vector2(1,0);
		if (whichType == 3)
			currentDir = new Vector2(0,-1);
		
		// Only partners closer than 20 cells along the facing axis are accepted; the other
		// coordinate is not compared.
		float distance = 20f;
		int whichFound = -1;
		
		for (int j = 0; j < theList.Count;j++)
		{
			Vector4 targV = theList[j];
			
			if (Mathf.RoundToInt(targV.z) == whichColor)
			{
				//same color
				int hereType = Mathf.RoundToInt(targV.w);
				// Opposite facings differ by 2, so only types 0 and 2, or 1 and 3, can pair.
				if (whichType+2 == hereType || hereType+2 == whichType)
				{
					
					
					float howFarX = currentV.x - targV.x;
					float howFarY = currentV.y - targV.y;
					if (currentDir.x == 0)
					{
						
						// The sign test takes partners on one side only; for type 1 the partner
						// must have a smaller y than the current marker.
						float dotIs = howFarY*currentDir.y;
						if (dotIs > 0)
						{
							float distanceAct = howFarY;
							if (howFarY < 0)
								distanceAct = -howFarY;
							if (distanceAct <distance)
							{
								distance = distanceAct;
								whichFound = j;
							}
						}
					}						
					else if (currentDir.y == 0)
					{
						float dotIs = howFarX*currentDir.x;
						if (dotIs >0)
						{
							float distanceAct = howFarX;
							if (howFarX <0)
								distanceAct = -howFarX;
							if (distanceAct < distance)
							{
								distance = distanceAct;
								whichFound = j;
							}
						}
						
					}
					
				}
			}			
			
		}
		
		if (whichFound != -1)
			{
				//found something: Do A Thing;
				createSpectro(new Vector2(currentV.x,currentV.y),new Vector2(theList[whichFound].x,theList[whichFound].y),whichColor);
				//then delete this one... and the other.
				theList.RemoveAt(i);
				// Removing i shifts later entries down by one, hence whichFound-1; rewinding i
				// makes the loop resume at the first unchecked entry, e.g. i=3 with partner 1
				// leaves i at 1, and i++ lands on the old entry 4.
				if (whichFound < i)
				{
					theList.RemoveAt(whichFound);
					i-=2;
				}
				else
				{
					theList.RemoveAt(whichFound-1);
					i--;
				}
			}
		
	}
	
}

/// <summary>
/// Absolute differences minus 1, made absolute again, give the gap between the two cells; markers
/// at (2,5) and (6,5) give scale (3,1) with no rotation.
/// </summary>
private void createSpectro(Vector2 spot1,Vector2 spot2, int whichType)
{
	//find the midpoint of spot1 and spot2.
	float xDif = spot1.x-spot2.x;
	float yDif = spot1.y-spot2.y;
	if (xDif<0)
		xDif*=-1;
	if (yDif < 0)
		yDif*= -1;
	xDif-=1;
	yDif-=1;
	if (xDif < 0)
		xDif*=-1;
	if (yDif < 0)
		yDif*=-1;
	float angleIs = 0;
	// A mostly vertical gap rotates the prefab 90 degrees and swaps the scale axes.
	if (xDif<yDif)
		angleIs = 90f;

	Vector2 midSpot = new Vector2(0.5f*(spot2.x+spot1.x),0.5f*(spot2.y+spot1.y));
	
	Vector2 endSpot = convertGridToScreen(midSpot);
	
	//instantiate the appropriate thing.
	
	if (whichType == 2)
	{
		GameObject theSpectrum = (GameObject) Instantiate(Resources.Load("Filters/MultipleWallCollider"));
		theSpectrum.transform.parent = this.transform;
		if (angleIs == 0)
			theSpectrum.transform.localScale = new Vector3(xDif,yDif,1);
		else
		{
			theSpectrum.transform.localRotation = Quaternion.Euler(new Vector3(0,0,90f));
			theSpectrum.transform.localScale = new Vector3(yDif,xDif,1);
		}
		theSpectrum.transform.localPosition = new Vector3(endSpot.x,endSpot.y,-0.3f);
		allTheSpectrometers.Add(theSpectrum.GetComponent<Spectrometer>());
	}
	else if (whichType == 1)
	{
		GameObject theSpectrum2 = (GameObject) Instantiate(Resources.Load("Filters/SingleWallCollider"));
		theSpectrum2.transform.parent = this.transform;
		if (angleIs == 0)
			theSpectrum2.transform.localScale = new Vector3(xDif,yDif,1);
		else
		{
			theSpectrum2.transform.localRotation = Quaternion.Euler(new Vector3(0,0,90f));
			theSpectrum2.transform.localScale = new Vector3(yDif,xDif,1);
		}
		theSpectrum2.transform.localPosition = new Vector3(endSpot.x,endSpot.y,-0.3f);
		allTheSpectrometers.Add(theSpectrum2.GetComponent<Spectrometer>());
	}
	
	
	
}

void Start () {
	
}

// Update is called once per frame
void Update () {
	
}
}
