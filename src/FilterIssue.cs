/*
 * Runs a particle burst that lasts while setParticlesGoing keeps being called. Each call resets a
 * 0.1-second countdown. Update stops emission when it runs out.
 */
using UnityEngine;

public class FilterIssue : MonoBehaviour
{
  private float howLongGoing = 2;

  private int whichLastSetting;

  private float maxHowLong = .1f;

  public ParticleSystem thePS;

	// Use this for initialization
	void Start ()
	{

	  }
	
	// Update is called once per frame
	void Update ()
	{
    howLongGoing -= Time.deltaTime;

	  if (whichLastSetting != 0 && howLongGoing <= 0)
	  {
	    whichLastSetting = 0;
	    thePS.Stop();
	  }

    // Waits one particle lifetime past zero so emitted particles can fade before the object is
    // hidden.
    if (whichLastSetting == 0 && howLongGoing <= -thePS.startLifetime)
    {
      gameObject.SetActive(false);
    }
	}

  public void setParticlesGoing(int whichWay)
  {
    gameObject.SetActive(true);
    // A repeated mode only extends the countdown; passing 0 matches the idle state and never
    // plays.
    if (whichWay == whichLastSetting)
    {
      howLongGoing = maxHowLong;
    }
    else
    {
      howLongGoing = maxHowLong;
      whichLastSetting = whichWay;
      if (whichWay == 1)
        thePS.startColor = new Color(.88235295f, 0, .8235294f);
      else
        thePS.startColor = new Color(0, 1, 0);

      thePS.Play();
    }
  }

}
