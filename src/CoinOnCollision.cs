using UnityEngine;
using UnityEngine.SceneManagement;

public class CoinOnCollision : MonoBehaviour
{
    public AudioClip coinSound;

    void OnTriggerEnter(Collider other)
    {
        // The tag check keeps fireballs and other coins from collecting each other when their
        // triggers overlap.
        if (other.tag == "Player") // This will look for a specific tag on the incoming gameObjects, in this case our player
        {
            other.GetComponent<BoxBehavior>().numCoins++; // Every time we collide with a player we are going to add 1 to our variable numCoins
            print("Coins: " + other.GetComponent<BoxBehavior>().numCoins); // Outputs the coin count to the console in Unity

            other.GetComponent<AudioSource>().PlayOneShot(coinSound, 1.0f); //Play pickup coin sound

            // Destroying the coin on pickup ensures each coin counts once, even if the player's
            // collider re-enters it.
            Destroy(this.gameObject); //Destroy this coin once it has been collected
        }
    }
}
