/*
 * Lets the player pick one of three environments and one of three weather effects, shows the
 * current choice, and then starts the level with it. Each button handler plays the click sound and
 * stores an index in TEnvo or TEffect. Update redraws the highlight every frame from those two
 * indices, so the handlers never touch the GameObjects themselves. Play writes both indices to
 * PlayerPrefs under "LevelEnvo" and "Effect", where SceneOpen reads them in the loaded scene. It
 * also raises Loading.Loading1 so the spinner shows while "Level1" loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {


    public AudioClip btnSound;

    /// <summary>
    /// Environment index: 0 for City, 1 for Desart, 2 for Forest. As an int field it starts at 0,
    /// which is why Start shows City as chosen.
    /// </summary>
    private int TEnvo;
    /// <summary>
    /// Effect index: 0 for Clear, 1 for Snow, 2 for Rain, also starting at 0.
    /// </summary>
    private int TEffect;

    /// <summary>
    /// Each option has a selected and an unselected GameObject, and exactly one of each pair is
    /// active at a time.
    /// </summary>
    public GameObject SelCity, SelDesart, SelForest;
    public GameObject UnselCity, UnselDesart, UnselForest;
    public GameObject SelClear, SelSnow, SelRain;
    public GameObject UnselClear, UnselSnow, UnselRain;

    /// <summary>
    /// Play hides this button, so a second click cannot start another load.
    /// </summary>
    public GameObject PlayByn;




    void Start() {

        // Clears the flag that MainMenu.Play raised, so the spinner from the previous load stops
        // in this scene.
        Loading.Loading1 = false;

        // Mirrors the TEnvo 0, TEffect 0 case of Update, so the very first frame already shows
        // City and Clear as chosen.
        SelCity.SetActive(true);
        SelClear.SetActive(true);
        SelDesart.SetActive(false);
        SelForest.SetActive(false);
        SelSnow.SetActive(false);
        SelRain.SetActive(false);


        UnselCity.SetActive(false);
        UnselClear.SetActive(false);
        UnselDesart.SetActive(true);
        UnselForest.SetActive(true);
        UnselRain.SetActive(true);
        UnselSnow.SetActive(true);

        PlayByn.SetActive(true);

    }


    /// <summary>
    /// Selects City. The click sound plays only when the AudioSource is idle, so quick repeated
    /// clicks do not restart the clip. The highlight changes on the next Update, not here.
    /// </summary>
    public void UnCity() {

        if (!GetComponent<AudioSource>().isPlaying) {

            GetComponent<AudioSource>().clip = btnSound;
            GetComponent<AudioSource>().Play();

        }


        TEnvo = 0;
    }
    /// <summary>
    /// Selects Desart, index 1, with the same sound rule as UnCity.
    /// </summary>
    public void UnDesart() {

        if (!GetComponent<AudioSource>().isPlaying) {

            GetComponent<AudioSource>().clip = btnSound;
            GetComponent<AudioSource>().Play();

        }


        TEnvo = 1;
    }
    /// <summary>
    /// Selects Forest, index 2.
    /// </summary>
    public void UnForest() {

        if (!GetComponent<AudioSource>().isPlaying) {

            GetComponent<AudioSource>().clip = btnSound;
            GetComponent<AudioSource>().Play();

        }

        TEnvo = 2;
    }


    /// <summary>
    /// Selects Clear, index 0, which SceneOpen treats as no weather effect.
    /// </summary>
    public void UnClear() {

        if (!GetComponent<AudioSource>().isPlaying) {

            GetComponent<AudioSource>().clip = btnSound;
            GetComponent<AudioSource>().Play();

        }


        TEffect = 0;

    }

    /// <summary>
    /// Selects Snow, index 1.
    /// </summary>
    public void UnSnow() {

        if (!GetComponent<AudioSource>().isPlaying) {

            GetComponent<AudioSource>().clip = btnSound;
            GetComponent<AudioSource>().Play();

        }


        TEffect = 1;

    }

    /// <summary>
    /// Selects Rain, index 2.
    /// </summary>
    public void UnRain() {

        if (!GetComponent<AudioSource>().isPlaying) {

            GetComponent<AudioSource>().clip = btnSound;
            GetComponent<AudioSource>().Play();

        }


        TEffect = 2;
    }

    /// <summary>
    /// Saves the current choice and starts loading Level1 in the background.
    /// </summary>
    public void Play() {

        // Loading.Update polls this static flag each frame and shows its rotating image while it
        // is true.
        Loading.Loading1 = true;

        if (!GetComponent<AudioSource>().isPlaying) {

            GetComponent<AudioSource>().clip = btnSound;
            GetComponent<AudioSource>().Play();

        }


        // Example: after UnDesart and UnSnow this stores LevelEnvo 1 and Effect 1. SceneOpen then
        // enables sanFransicoEnvo and SnowEffectSanfransico.
        PlayerPrefs.SetInt("LevelEnvo", TEnvo);
        PlayerPrefs.SetInt("Effect", TEffect);
        PlayByn.SetActive(false);

        SceneManager.LoadSceneAsync("Level1");
    }




    /// <summary>
    /// Rebuilds the highlight from TEnvo and TEffect every frame. The nine branches cover each pair
    /// of values from 0 to 2. In each branch the chosen environment and effect get their Sel object
    /// on and Unsel object off, while the other four options show Unsel.
    /// </summary>
    void Update() {

        if(TEnvo == 0 && TEffect == 0) {

            SelCity.SetActive(true);
            SelClear.SetActive(true);
            SelDesart.SetActive(false);
            SelForest.SetActive(false);
            SelSnow.SetActive(false);
            SelRain.SetActive(false);


            UnselCity.SetActive(false);
            UnselClear.SetActive(false);
            UnselDesart.SetActive(true);
            UnselForest.SetActive(true);
            UnselRain.SetActive(true);
            UnselSnow.SetActive(true);

        }else if(TEnvo == 0 && TEffect == 1) {


            // Example: TEnvo 0 with TEffect 1 keeps City highlighted and moves the effect
            // highlight from Clear to Snow.
            SelCity.SetActive(true);
            SelClear.SetActive(false);
            SelDesart.SetActive(false);
            SelForest.SetActive(false);
            SelSnow.SetActive(true);
            SelRain.SetActive(false);


            UnselCity.SetActive(false);
            UnselClear.SetActive(true);
            UnselDesart.SetActive(true);
            UnselForest.SetActive(true);
            UnselRain.SetActive(true);
            UnselSnow.SetActive(false);
        }
        else if (TEnvo == 0 && TEffect == 2) {


            SelCity.SetActive(true);
            SelClear.SetActive(false);
            SelDesart.SetActive(false);
            SelForest.SetActive(false);
            SelSnow.SetActive(false);
            SelRain.SetActive(true);


            UnselCity.SetActive(false);
            UnselClear.SetActive(true);
            UnselDesart.SetActive(true);
            UnselForest.SetActive(true);
            UnselRain.SetActive(false);
            UnselSnow.SetActive(true);
        }

        else if (TEnvo == 1 && TEffect == 0) {


            // With TEnvo 1 the Desart pair flips, and City goes back to its unselected look.
            SelCity.SetActive(false);
            SelClear.SetActive(true);
            SelDesart.SetActive(true);
            SelForest.SetActive(false);
            SelSnow.SetActive(false);
            SelRain.SetActive(false);


            UnselCity.SetActive(true);
            UnselClear.SetActive(false);
            UnselDesart.SetActive(false);
            UnselForest.SetActive(true);
            UnselRain.SetActive(true);
            UnselSnow.SetActive(true);
        }

        else if (TEnvo == 1 && TEffect == 1) {


            SelCity.SetActive(false);
            SelClear.SetActive(false);
            SelDesart.SetActive(true);
            SelForest.SetActive(false);
            SelSnow.SetActive(true);
            SelRain.SetActive(false);


            UnselCity.SetActive(true);
            UnselClear.SetActive(true);
            UnselDesart.SetActive(false);
            UnselForest.SetActive(true);
            UnselRain.SetActive(true);
            UnselSnow.SetActive(false);
        }

        else if (TEnvo == 1 && TEffect == 2) {


            SelCity.SetActive(false);
            SelClear.SetActive(false);
            SelDesart.SetActive(true);
            SelForest.SetActive(false);
            SelSnow.SetActive(false);
            SelRain.SetActive(true);


            UnselCity.SetActive(true);
            UnselClear.SetActive(true);
            UnselDesart.SetActive(false);
            UnselForest.SetActive(true);
            UnselRain.SetActive(false);
            UnselSnow.SetActive(true);
        }

        else if (TEnvo == 2 && TEffect == 0) {


            SelCity.SetActive(false);
            SelClear.SetActive(true);
            SelDesart.SetActive(false);
            SelForest.SetActive(true);
            SelSnow.SetActive(false);
            SelRain.SetActive(false);


            UnselCity.SetActive(true);
            UnselClear.SetActive(false);
            UnselDesart.SetActive(true);
            UnselForest.SetActive(false);
            UnselRain.SetActive(true);
            UnselSnow.SetActive(true);
        }

        else if (TEnvo == 2 && TEffect == 1) {


            SelCity.SetActive(false);
            SelClear.SetActive(false);
            SelDesart.SetActive(false);
            SelForest.SetActive(true);
            SelSnow.SetActive(true);
            SelRain.SetActive(false);


            UnselCity.SetActive(true);
            UnselClear.SetActive(true);
            UnselDesart.SetActive(true);
            UnselForest.SetActive(false);
            UnselRain.SetActive(true);
            UnselSnow.SetActive(false);
        }

        else if (TEnvo == 2 && TEffect == 2) {


            SelCity.SetActive(false);
            SelClear.SetActive(false);
            SelDesart.SetActive(false);
            SelForest.SetActive(true);
            SelSnow.SetActive(false);
            SelRain.SetActive(true);


            UnselCity.SetActive(true);
            UnselClear.SetActive(true);
            UnselDesart.SetActive(true);
            UnselForest.SetActive(false);
            UnselRain.SetActive(false);
            UnselSnow.SetActive(true);
        }

    }
}
