/*
 * From a coroutine started in Start, endlessly spawns a copy of car at SpawnPoint's position and
 * rotation after each random wait.
 */
using UnityEngine;
using System.Collections;

public class CarSpawn : MonoBehaviour
{

    public GameObject car;
    public GameObject SpawnPoint;
    public int InRate;
    public int a = 5;

    void Start()
    {
        StartCoroutine(Spawn());
    }

    public IEnumerator Spawn()
    {
        while (true)
        {
            // The int overload excludes 15, so waits last 5 to 14 seconds; timer sums scaled
            // deltaTime, so counting halts while timeScale is 0.
            a = UnityEngine.Random.Range(5, 15);
            float timer = 0;
            while (timer < a)
            {
                timer += Time.deltaTime;
                yield return null;
            }
            Object.Instantiate(car, SpawnPoint.transform.position, SpawnPoint.transform.rotation);

        }
    }
}
