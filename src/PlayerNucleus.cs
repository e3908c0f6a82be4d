using UnityEngine;

public class PlayerNucleus : MonoBehaviour
{
    public GameLoop gl;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D Bam)
    {
    }
    void OnTriggerStay2D(Collider2D Bam)
    {
        if (Bam.gameObject.tag == "Spikes")
        {
            // Spikes are ignored once the win menu is up so a finished level cannot also kill the
            // player.
            if (gl.menuC.wonMenu.activeSelf) { return; }

            SpikeT sp = Bam.gameObject.GetComponent<SpikeT>();
            // Spikes with no SpikeT are always deadly; with one, only while it is on.
            if ((sp == null)||(sp.isOn))
            {
                gl.deathIt(gameObject.transform.position);
            }
        }
    }
}
