using UnityEngine;

public class FlyLeft : MonoBehaviour
{
    public float minSpeed;
    public float maxSpeed;
    private float speed;

    //Set the speed to somewhere between min and max value.
    void Start()
    {
        // Random.Range with floats includes both ends; if minSpeed exceeds maxSpeed the values are
        // still used as given.
        speed = Random.Range(minSpeed, maxSpeed);        
    }

    //Update will be called at every frame.
    void Update()
    {
        transform.Translate(Vector3.left * speed * Time.deltaTime); //Move the object to the left at a set speed
     
        // Objects are culled once past x = -12, which must lie beyond the left edge of the view.
        if (transform.position.x < -12)//When the object reaches 12 meters to the left...
        {
            Destroy(gameObject); // ...destroy it
        }

    }
}
