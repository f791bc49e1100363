/*
 * Builds the level from the choice LevelSelection saved. At Start it reads "LevelEnvo" and
 * "Effect" from PlayerPrefs, enables the matching environment, and for Effect 1 or 2 enables the
 * snow or rain object for that environment. Objects are only switched on here, never off.
 */
using UnityEngine;

public class SceneOpen : MonoBehaviour {

    public GameObject cartoonEnvo, sanFransicoEnvo, Forest;
    public GameObject SnowEffectCartton, SnowEffectSanfransico, SnowEffectForest;
    public GameObject RainEffectCartoon, RainEffectDesart, RainEffectForest;


    private int Effect, LevelEnvo;

    private void Start() {

        Loading.Loading1 = false;

        Time.timeScale = 1;

        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved choice this falls back
        // to cartoonEnvo with no effect.
        LevelEnvo = PlayerPrefs.GetInt("LevelEnvo");
        Effect = PlayerPrefs.GetInt("Effect");

        if (LevelEnvo == 0) {

            cartoonEnvo.SetActive(true);
       

        }else if(LevelEnvo == 1) {

            sanFransicoEnvo.SetActive(true);

        }else if(LevelEnvo == 2) {

            Forest.SetActive(true);

        }




        // Effect 0 matches neither this chain nor the rain chain, so no weather object is enabled.
        if (Effect == 1 && LevelEnvo == 0) {

            SnowEffectCartton.SetActive(true);

        }else if(Effect == 1 && LevelEnvo == 1) {

            SnowEffectSanfransico.SetActive(true);

        }else if(Effect == 1 && LevelEnvo == 2) {

            SnowEffectForest.SetActive(true);

        }




        if (Effect == 2 && LevelEnvo == 0) {

            RainEffectCartoon.SetActive(true);

        }else if(Effect == 2 && LevelEnvo == 1) {

            RainEffectDesart.SetActive(true);

        } else if (Effect == 2 && LevelEnvo == 2) {

            RainEffectForest.SetActive(true);

        }

    }
}
