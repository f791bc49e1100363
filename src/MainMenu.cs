/*
 * Start resets the time scale, the loading flag and the "Sound" preference to 1. Play shows the
 * spinner, hides the button and loads LevelSelection asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {


    public GameObject PlayBtn;

    public AudioClip btnSound;


    private void Start() {


        Time.timeScale = 1;

        Loading.Loading1 = false;

        PlayerPrefs.SetInt("Sound", 1);
    }


    void Update() {


      
    }


    public void Play() {

        Loading.Loading1 = true;

        // The click sound plays only when the AudioSource is idle.
        if (!GetComponent<AudioSource>().isPlaying) {

            GetComponent<AudioSource>().clip = btnSound;
            GetComponent<AudioSource>().Play();

        }


        PlayBtn.SetActive(false);


        SceneManager.LoadSceneAsync("LevelSelection");

    }
}
