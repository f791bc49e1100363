/*
 * Moves a car forward each frame, snaps its heading to one of two road directions, and halts it
 * when its forward ray hits a blocking object. Triggers either destroy the car or add to the
 * static score that FatakOpenClose shows and resets; touching another car destroys that other car.
 */
using UnityEngine;

public class CarScript : MonoBehaviour
{
    RaycastHit hit;
    public  float MoveSpeed = 15f;
    public int Distance = 5;
    public static int score = 0;
    void Start()
    {
    
    }

    void Update()
    {
        this.transform.Translate(Vector3.forward * MoveSpeed * Time.deltaTime);
        // A yaw between 200 and 325 snaps to 270 and one between 45 and 135 snaps to 90, so a car
        // knocked to 250 degrees turns back to 270.
        if (transform.eulerAngles.y <= 325)
        {
            if (transform.eulerAngles.y >= 200)
            {
                transform.rotation = Quaternion.Euler(0, 270, 0);
            }

        }
        if (transform.eulerAngles.y <= 135)
        {
            if (transform.eulerAngles.y >= 45)
            {
                transform.rotation = Quaternion.Euler(0, 90, 0);
            }

        }
        // Anything within Distance ahead stops the car unless tagged Train or CarDestroy; the new
        // speed only applies next frame because Translate already ran.
        if (Physics.Raycast(transform.position, transform.forward, out hit, Distance))
        {
            if (hit.collider.tag == "Train" || hit.collider.tag == "CarDestroy")
            {
                MoveSpeed = 15f;
            }
            else
            {
                MoveSpeed = 0;
            }

        }
        else
        {
            MoveSpeed = 15f;
        }

    }
    void OnTriggerEnter(Collider collider)
    {
        if ( collider.gameObject.tag =="CarDestroy")
        {
            Object.Destroy(gameObject);
        }
        if (collider.gameObject.tag == "Score")
        {
            score++;
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Car")
        {
            Object.Destroy(collision.gameObject);
        }

    }
   
}
