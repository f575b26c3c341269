using UnityEngine;

public class BoxBehavior : MonoBehaviour
{
    public float flapForce = 80f; // This is how hard our player flaps (jumps) in the air, this is configutable in the Inspector
    public AudioClip bounceSound;
    public float health = 100; //this sets our initial health
    public int numCoins = 0;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))//This looks for our space bar to be pressed
        {
            // AddForce defaults to ForceMode.Force, so flapForce is applied over one frame as a
            // force, not as an instant velocity change; the jump height depends on the body's
            // mass.
            this.GetComponent<Rigidbody>().AddForce(0, flapForce, 0); // This checks to see if the space bar was pressed, and applies a force upward using our Rigidbody add force method

            GetComponent<AudioSource>().PlayOneShot(bounceSound,1.0f);
        }            
    }
}
