/*
 * Moves the train forward along its own axis at MoveSpeed units per second and removes it when it
 * enters a "TrainDestroy" trigger. When it hits a "Car" it sets the static GameOver flag, plays
 * the crash sound, and freezes the game one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Train : MonoBehaviour {

	public float MoveSpeed = 2.0f;

    public AudioClip crashSound;


    public static bool GameOver = false;

	void Start () {

		
	}
	void Update () {

		transform.Translate(Vector3.forward * MoveSpeed * Time.deltaTime);

	}


    private void OnTriggerEnter(Collider collider) {

        if (collider.gameObject.tag == "TrainDestroy") {

            Destroy(gameObject);
        }
    }


    void OnCollisionEnter(Collision collision) {

        if(collision.gameObject.tag == "Car") {

            GameOver = true;



            if (!GetComponent<AudioSource>().isPlaying) {

                GetComponent<AudioSource>().clip = crashSound;
                GetComponent<AudioSource>().Play();

            }


            // Lets the car's Rigidbody rotate, so the impact can tip it over.
            collision.gameObject.GetComponent<Rigidbody>().freezeRotation = false;

            StartCoroutine(Stop());

        }

    }


    IEnumerator Stop() {

        // The wait runs on scaled time, which is still 1 here. After it, timeScale 0 stops all
        // movement and TrainSpawn's timer.
        yield return new WaitForSeconds(1);

        Time.timeScale = 0;
    }
}
