/*
 * Hides both particle objects at start and collects them, with their QuickParticle components,
 * into two-element arrays whose indexes pair up.
 */
using UnityEngine;

public class TouchWalls : MonoBehaviour {
    public GameObject p0;
    public GameObject p1;
    public QuickParticle q0;
    public QuickParticle q1;
    public GameObject[] thePs;
    public QuickParticle[] theQs;
    // Use this for initialization
    void Start () {
        p0.SetActive(false);
        p1.SetActive(false);
        thePs = new GameObject[]{p0,p1 };
        theQs = new QuickParticle[]{q0,q1};
    }
}
