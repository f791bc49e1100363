/*
 * Drives four barrier bars, the score label and the pause and game-over menus for one scene. Start
 * resets static state shared with CarScript, FatakCollide and Train, because static fields outlive
 * a scene reload. Each frame Update copies CarScript.score into the label, shows the game-over
 * menu once Train.GameOver is set, and moves every bar one fixed step toward its open or closed
 * angle according to its flag. Buttons call Fatak1 to Fatak4 to flip those flags, while
 * FatakCollide clears them when a car hits a bar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Barrier N uses flag fatakN, angle fatakNAngle, press counter fatakNPresses and Train1Fatak[N-1],
/// so the array needs 4 entries.
/// </summary>
public class FatakOpenClose : MonoBehaviour
{

    public GameObject[] Train1Fatak;
    /// <summary>
    /// These flags are static so FatakCollide can clear them without a reference to this component;
    /// true means the bar is opening or held open.
    /// </summary>
    public static bool fatak1 = false;
    public static bool fatak2;
    public static bool fatak3 ;
    public static bool fatak4;
    public GameObject GameOverMenu, PauseMenu, PauseBtn;
    public Text score;
    /// <summary>
    /// Angles are kept in these fields because transform.eulerAngles reports a negative X rotation
    /// as a value near 360, which the -85 and 0 comparisons could not use.
    /// </summary>
    float fatak1Angle = 0f;
    float fatak2Angle = 0f;
    float fatak3Angle = 0f;
    float fatak4Angle = 0f;
    /// <summary>
    /// Between calls each counter holds only 0 or 1: a second press closes the bar and resets its
    /// counter.
    /// </summary>
    public static int fatak1Presses;
    public static int fatak2Presses;
    public static int fatak3Presses;
    public static int fatak4Presses;
    void Start()
    {
        Loading.Loading1 = false;
        // Pause leaves timeScale at 0, so a reload from the pause menu would otherwise start the
        // new scene frozen.
        Time.timeScale = 1;
        fatak1Presses = 0 ;
        fatak2Presses = 0;
        fatak4Presses = 0;
        fatak3Presses = 0;
        fatak1Angle = 0f;
        fatak2Angle = 0f;
        fatak3Angle = 0f;
        fatak4Angle = 0f;
        fatak1 = false;
        fatak2 = false;
        fatak3 = false;
        fatak4 = false;
        CarScript.score = 0;
        Train.GameOver = false;
        GameOverMenu.SetActive(false);
        PauseMenu.SetActive(false);
        PauseBtn.SetActive(true);
        for (int i = 0; i < Train1Fatak.Length; i++)
        {
            // Sets each bar's X angle to 0 to match fatak1Angle–fatak4Angle starting at 0.
            Train1Fatak[i].transform.rotation = Quaternion.Euler(0, Train1Fatak[i].transform.eulerAngles.y, Train1Fatak[i].transform.eulerAngles.z);
        }
    }


    void Update()
    {
        score.text = CarScript.score.ToString();
        if (Train.GameOver == true)
        {
            PauseBtn.SetActive(false);
            GameOverMenu.SetActive(true);
        }
        if (fatak1 == true)
        {
            // Opening subtracts a step while the angle is at least -85, so it stops at the first
            // value below -85; with a 10 degree step it goes 0, -10, ... -80, -90.
            if (fatak1Angle >= -85)
            {
                // The step uses Time.maximumDeltaTime, a fixed setting rather than this frame's
                // time, so each frame moves the bar by the same amount and the motion continues
                // when timeScale is 0.
                fatak1Angle -= 30 * Time.maximumDeltaTime;
                Train1Fatak[0].transform.rotation = Quaternion.Euler(fatak1Angle, Train1Fatak[0].transform.eulerAngles.y, Train1Fatak[0].transform.eulerAngles.z);
            }

        }
        else if (fatak1 == false)
        {
            // Closing adds the same step while the angle is negative, so a bar toggled mid-swing
            // reverses from wherever it is.
            if (fatak1Angle < 0)
            {
                fatak1Angle += 30 * Time.maximumDeltaTime;
                Train1Fatak[0].transform.rotation = Quaternion.Euler(fatak1Angle, Train1Fatak[0].transform.eulerAngles.y, Train1Fatak[0].transform.eulerAngles.z);

            }
        }
        if (fatak2 == true)
        {
            if (fatak2Angle >= -85)
            {
                fatak2Angle -= 30 * Time.maximumDeltaTime;
                Train1Fatak[1].transform.rotation = Quaternion.Euler(fatak2Angle, Train1Fatak[1].transform.eulerAngles.y, Train1Fatak[1].transform.eulerAngles.z);
            }

        }
        else if (fatak2 == false)
        {
            if (fatak2Angle < 0)
            {
                fatak2Angle += 30 * Time.maximumDeltaTime;
                Train1Fatak[1].transform.rotation = Quaternion.Euler(fatak2Angle, Train1Fatak[1].transform.eulerAngles.y, Train1Fatak[1].transform.eulerAngles.z);

            }
        }
        if (fatak3 == true)
        {
            if (fatak3Angle >= -85)
            {
                fatak3Angle -= 30 * Time.maximumDeltaTime;
                Train1Fatak[2].transform.rotation = Quaternion.Euler(fatak3Angle, Train1Fatak[2].transform.eulerAngles.y, Train1Fatak[2].transform.eulerAngles.z);
            }

        }
        else if (fatak3 == false)
        {
            if (fatak3Angle < 0)
            {
                fatak3Angle += 30 * Time.maximumDeltaTime;
                Train1Fatak[2].transform.rotation = Quaternion.Euler(fatak3Angle, Train1Fatak[2].transform.eulerAngles.y, Train1Fatak[2].transform.eulerAngles.z);

            }
        }
        if (fatak4 == true)
        {
            if (fatak4Angle >= -85)
            {
                fatak4Angle -= 30* Time.maximumDeltaTime;
                Train1Fatak[3].transform.rotation = Quaternion.Euler(fatak4Angle, Train1Fatak[3].transform.eulerAngles.y, Train1Fatak[3].transform.eulerAngles.z);
            }

        }
        else if (fatak4 == false)
        {
            if (fatak4Angle < 0)
            {
                fatak4Angle += 30 * Time.maximumDeltaTime;
            Train1Fatak[3].transform.rotation = Quaternion.Euler(fatak4Angle, Train1Fatak[3].transform.eulerAngles.y, Train1Fatak[3].transform.eulerAngles.z);

        }
        }
    }
    /// <summary>
    /// The first press sets the flag and the counter to 1; the second clears the flag and resets
    /// the counter to 0, so the following press opens it again.
    /// </summary>
    public void Fatak1()
    {
        fatak1Presses++;
        if (fatak1Presses == 1)
        {
            fatak1 = true;
         
        }
        if (fatak1Presses == 2)
        {
            fatak1 = false;
            fatak1Presses = 0;
        }
    }

    public void Fatak2()
    {
        fatak2Presses++;
        if (fatak2Presses == 1)
        {
            fatak2 = true;

        }
        if (fatak2Presses == 2)
        {
            fatak2 = false;
            fatak2Presses = 0;
        }
    }

    public void Fatak3()
    {
        fatak3Presses++;
        if (fatak3Presses == 1)
        {
            fatak3 = true;

        }
        if (fatak3Presses == 2)
        {
            fatak3 = false;
            fatak3Presses = 0;
        }
    }

    public void Fatak4()
    {
        fatak4Presses++;
        if (fatak4Presses == 1)
        {
            fatak4 = true;

        }
        if (fatak4Presses == 2)
        {
            fatak4 = false;
            fatak4Presses = 0;
        }
    }

    public void Pause()
    {
        PauseMenu.SetActive(true);
        PauseBtn.SetActive(false);
        // Update keeps running at timeScale 0, so the score label and game-over check stay live
        // while paused; only deltaTime-scaled motion, such as CarScript's driving and the spawn
        // timer, halts.
        Time.timeScale = 0;
    }
    public void Resume()
    {
        PauseMenu.SetActive(false);
        PauseBtn.SetActive(true);
        Time.timeScale = 1;
    }
    public void Restart()
    {
        // Loading.Loading1 is raised before the async load, and Start in the reloaded scene lowers
        // it again.
        Loading.Loading1 = true;
        GameOverMenu.SetActive(false);
        PauseMenu.SetActive(false);
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
    }
    public void Home()
    {
        Loading.Loading1 = true;
        GameOverMenu.SetActive(false);
        PauseMenu.SetActive(false);
        SceneManager.LoadSceneAsync("MainMenu");
    }
}
