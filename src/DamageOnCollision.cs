using UnityEngine;
using UnityEngine.SceneManagement;

public class DamageOnCollision : MonoBehaviour
{
    public float damage = 10; //set damage amount
    public AudioClip fireballSound; //set fireball sound

    void OnTriggerEnter(Collider other) //when fireball hits an object
    {
        if (other.tag == "Player") //if fireball hits player
        {
            other.GetComponent<BoxBehavior>().health = other.GetComponent<BoxBehavior>().health - damage; //reduce health from other(player/bird)
            print("Health: " + other.GetComponent<BoxBehavior>().health); //message shows in console w/ current health

            other.GetComponent<AudioSource>().PlayOneShot(fireballSound, 1.0f); //play fireball collision sound

            
            // Health can go below zero, so the check uses <= rather than ==; with the default
            // damage of 10, ten hits from 100 end the game.
            if (other.GetComponent<BoxBehavior>().health <= 0) // if health is less than/equal to 0, destroy the player & trigger game over!
            {                
                // GameController sees the missing Player tag on its next Update and stops
                // spawning.
                Destroy(other.gameObject); // destroy player/bird
            }          

            Destroy(this.gameObject); //destroy this object (fireball)
        }
    }
}
