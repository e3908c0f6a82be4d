/*
 * Moves a laser sprite horizontally across the screen, wrapping from the right edge back to the
 * left. Each frame it also sets the sprite's x-scale from the state value read off the linked
 * Lesson10. Start must run first so the tracked center is seeded from the placed position.
 */
using UnityEngine;

public class LessonLaserBeam : MonoBehaviour {
  
  private Vector3 myCenterIs; 
  private float maxX;

  public Lesson10 theL10; 

  private float velIs = 1f; 

  // Use this for initialization
  private void Start () {

      gameObject.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 90)); 

      gameObject.transform.localScale = new Vector3 (0.1f, 0.5f, 1f); 

      myCenterIs = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);

  }
  
  // Update is called once per frame
  private void Update () {


    // Edge bound scaled by aspect ratio, recomputed each frame so it follows resizes; for example,
    // 1920x1080 gives about 9.78.
    maxX = Screen.width*5f/Screen.height*1.1f;

    myCenterIs.x += Time.deltaTime * velIs;

    if (myCenterIs.x > maxX) {
      // Wraps to the mirrored left side; on this frame, position and scale keep their previous
      // values.
      myCenterIs.x -= 2f*maxX; 
    } else {
      gameObject.transform.localPosition = new Vector3 (myCenterIs.x, myCenterIs.y, myCenterIs.z);

      setHeight(); 
    }


  }

  private void setHeight() {
    float thinLaser = 0.01f; 
    float thickLaser = 0.33f; 
     
    float pulseFrom = 2.7f; 
    float pulseTo = 6f; 

    // State values other than 0 to 3 leave the scale unchanged.
    int tcase = theL10.typeOfState; 

    if (tcase == 0) {
      gameObject.transform.localScale = new Vector3 (thickLaser, 0.5f, 1f);
    } else if (tcase == 1) {
      gameObject.transform .localScale = new Vector3 (thinLaser, 0.5f, 1f);
    } else if (tcase == 2) {
      float midX = myCenterIs.x; 

      // Uses distance from x = 0, so the beam is thinnest near the middle.
      if (midX < 0)
        midX = -midX; 

      if (midX < pulseFrom) {
        gameObject.transform.localScale = new Vector3 (thinLaser, 0.5f, 1f);
      } else if (midX > pulseTo) {
        gameObject.transform.localScale = new Vector3 (thickLaser, 0.5f, 1f);
      } else {

        // Quadratic ease: midX 4.35 gives pulse 0.5, squared to 0.25, so the scale is 0.09.
        float pulse = (midX - pulseFrom)/(pulseTo-pulseFrom); 
        pulse = pulse*pulse; 

        float yScale = thinLaser*(1.0f-pulse) + thickLaser*pulse; 

        gameObject.transform.localScale = new Vector3 (yScale, 0.5f, 1f);


      }
    } else if (tcase == 3) {
      gameObject.transform.localScale = new Vector3 (0.0f, 0.5f, 1f);
    }

  }
}
