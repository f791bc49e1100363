/*
 * Turns two red lights on or off when something enters this object's trigger. Which light changes,
 * and whether it goes on or off, depends on this object's own tag, not on what entered.
 */
using UnityEngine;

public class LightControl : MonoBehaviour {


    public GameObject RedLight1, RedLight2;


    void Start () {

        // Restores normal time, which Train sets to 0 after a crash.
        Time.timeScale = 1;

        RedLight1.SetActive(false);
        RedLight2.SetActive(false);
    }

    private void OnTriggerEnter(Collider collider) {

        if (gameObject.tag == "FatakClose1") {

            RedLight1.SetActive(true);
        }

        if (gameObject.tag == "FatakClose2") {

            RedLight2.SetActive(true);
        }


        if (gameObject.tag == "FatakOpen1") {

            RedLight1.SetActive(false);
        }

        if (gameObject.tag == "FatakOpen2") {

            RedLight2.SetActive(false);
        }
    }
}
