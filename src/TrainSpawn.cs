/*
 * Spawns a train at SpawnPoint over and over, waiting a random 15 to 29 seconds between trains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrainSpawn : MonoBehaviour {

	public GameObject train;
	public GameObject SpawnPoint;

	public int InRate;

    public static int SpawnDelay = 20;

	void Start () {

		StartCoroutine(Spawn());
	}

	public IEnumerator Spawn () {
		while (true) {


            // The int overload of Random.Range excludes 30. The value is also kept in the static
            // SpawnDelay.
            SpawnDelay = UnityEngine.Random.Range (15, 30);
			float timer = 0f;

			while (timer < SpawnDelay) {

				// Because the timer adds deltaTime each frame, it stops counting while
				// Time.timeScale is 0.
				timer += Time.deltaTime;

				yield return 0; 
			}


			Instantiate(train, SpawnPoint.transform.position, SpawnPoint.transform.rotation);

		}
	}
}
