/*
 * Each frame, plays clip bg on the attached AudioSource whenever it is silent and the saved Sound
 * preference is 1, and stops playback otherwise.
 */
using UnityEngine;

public class BGMusic : MonoBehaviour
{
	public AudioClip bg;
    void Start()
    {
    }

	void Update(){

		// A missing key reads as 0, so music stays off until the preference is saved as 1.
		if (PlayerPrefs.GetInt("Sound") == 1) {
			if (gameObject.GetComponent<AudioSource>().isPlaying ==false) {

				gameObject.GetComponent<AudioSource> ().clip = bg;
				gameObject.GetComponent<AudioSource> ().Play ();

			}
		} else {
			if (gameObject.GetComponent<AudioSource>().isPlaying ==true) {


				gameObject.GetComponent<AudioSource> ().clip = bg;
				gameObject.GetComponent<AudioSource> ().Stop ();
			}



		}

	}
   
}
