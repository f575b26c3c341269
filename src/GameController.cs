using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    //set the amount of time in seconds between each new fireball prefab spawn
    public float fireballSpawnTime = 3f;
    private float fireballTimeElapsed = 0;
    public float goodStuffSpawnTime = 1.2f;
    private float goodStuffTimeElapsed = 0;
    public GameObject fireballPrefab;
    public GameObject goodStuffPrefab;

    // Update is called once per frame
    void Update()
    {
        //if player has been destroyed
        if (GameObject.FindWithTag("Player") == null) 
        {
            print("Player has been destroyed. Game Over.");
            // Disabling only this component stops spawning, but objects already spawned keep
            // moving.
            this.enabled = false; // stop the game (unity editor)            
        }

        //update the time since the last fireball spawn
        fireballTimeElapsed = fireballTimeElapsed + Time.deltaTime;

        //spawn the object if the enough time has passed
        if (fireballTimeElapsed > fireballSpawnTime)
        {
            //clear the time elapsed
            fireballTimeElapsed = 0;

            //generate a new object
            GameObject newFireBall = Instantiate(fireballPrefab);

            //get the x and z position of the origional object
            float xValue = newFireBall.transform.position.x;
            // The spawn x and z come from the prefab's own position, so moving the prefab moves
            // the spawn line.
            float zValue = newFireBall.transform.position.z;

            //generate a random y position 
            float yValue = Random.Range(-3f, 5f);

            //position the new object
            newFireBall.transform.position = new Vector3(xValue, yValue, zValue);

        }

        //update the time since the last good stuff spawn
        goodStuffTimeElapsed = goodStuffTimeElapsed + Time.deltaTime;

        //spawn the object if the enough time has passed
        if (goodStuffTimeElapsed > goodStuffSpawnTime)
        {
            //clear the time elapsed
            goodStuffTimeElapsed = 0;

            //generate a new object
            GameObject newGoodStuff = Instantiate(goodStuffPrefab);

            //get the x and z position of the origional object
            float xValue = newGoodStuff.transform.position.x;
            // Coins use the same height band as fireballs, so the two can overlap.
            float zValue = newGoodStuff.transform.position.z;

            //generate a random y position 
            float yValue = Random.Range(-3f, 5f);

            //position the new object
            newGoodStuff.transform.position = new Vector3(xValue, yValue, zValue);

        }
    }
}
