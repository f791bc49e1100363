using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Barrier N uses flag fatakN, angle FN and Train1Fatak[N-1], so the array needs 4 entries.
/// Counters z, x, w, y belong to barriers 1 to 4.
/// </summary>
public class FatakOpenClose : MonoBehaviour
{

    public GameObject[] Train1Fatak;
    public static bool fatak1 = false;
    public static bool fatak2;
    public static bool fatak3 ;
    public static bool fatak4;
    public GameObject GameOverMenu, PauseMenu, PauseBtn;
    public Text score;
    float F1 = 0f;
    float F2 = 0f;
    float F3 = 0f;
    float F4 = 0f;
    public static int z;
    public static int x;
    public static int w;
    public static int y;
    /// <summary>
    /// Static fields outlive scene loads, so Restart relies on this reset of flags, counters, score
    /// and GameOver.
    /// </summary>
    void Start()
    {
        Loading.Loading1 = false;
        Time.timeScale = 1;
        z = 0 ;
        x = 0;
        y = 0;
        w = 0;
        F1 = 0f;
        F2 = 0f;
        F3 = 0f;
        F4 = 0f;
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
            // Sets each bar's X angle to 0 to match F1–F4 starting at 0.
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
        // Each frame the angle moves by 30 * maximumDeltaTime, unscaled by frame time or
        // timeScale, so bars still move while paused. With a maximumDeltaTime of 1/3 the step is
        // 10 degrees and lowering stops at -90, the first value below -85.
        if (fatak1 == true)
        {
            if (F1 >= -85)
            {
                F1 -= 30 * Time.maximumDeltaTime;
                Train1Fatak[0].transform.rotation = Quaternion.Euler(F1, Train1Fatak[0].transform.eulerAngles.y, Train1Fatak[0].transform.eulerAngles.z);
            }

        }
        else if (fatak1 == false)
        {
            // Raising stops at the first value not below 0, so it can end slightly above 0.
            if (F1 < 0)
            {
                F1 += 30 * Time.maximumDeltaTime;
                Train1Fatak[0].transform.rotation = Quaternion.Euler(F1, Train1Fatak[0].transform.eulerAngles.y, Train1Fatak[0].transform.eulerAngles.z);

            }
        }
        if (fatak2 == true)
        {
            if (F2 >= -85)
            {
                F2 -= 30 * Time.maximumDeltaTime;
                Train1Fatak[1].transform.rotation = Quaternion.Euler(F2, Train1Fatak[1].transform.eulerAngles.y, Train1Fatak[1].transform.eulerAngles.z);
            }

        }
        else if (fatak2 == false)
        {
            if (F2 < 0)
            {
                F2 += 30 * Time.maximumDeltaTime;
                Train1Fatak[1].transform.rotation = Quaternion.Euler(F2, Train1Fatak[1].transform.eulerAngles.y, Train1Fatak[1].transform.eulerAngles.z);

            }
        }
        if (fatak3 == true)
        {
            if (F3 >= -85)
            {
                F3 -= 30 * Time.maximumDeltaTime;
                Train1Fatak[2].transform.rotation = Quaternion.Euler(F3, Train1Fatak[2].transform.eulerAngles.y, Train1Fatak[2].transform.eulerAngles.z);
            }

        }
        else if (fatak3 == false)
        {
            if (F3 < 0)
            {
                F3 += 30 * Time.maximumDeltaTime;
                Train1Fatak[2].transform.rotation = Quaternion.Euler(F3, Train1Fatak[2].transform.eulerAngles.y, Train1Fatak[2].transform.eulerAngles.z);

            }
        }
        if (fatak4 == true)
        {
            if (F4 >= -85)
            {
                F4 -= 30* Time.maximumDeltaTime;
                Train1Fatak[3].transform.rotation = Quaternion.Euler(F4, Train1Fatak[3].transform.eulerAngles.y, Train1Fatak[3].transform.eulerAngles.z);
            }

        }
        else if (fatak4 == false)
        {
            if (F4 < 0)
            {
                F4 += 30 * Time.maximumDeltaTime;
            Train1Fatak[3].transform.rotation = Quaternion.Euler(F4, Train1Fatak[3].transform.eulerAngles.y, Train1Fatak[3].transform.eulerAngles.z);

        }
        }
    }
    /// <summary>
    /// Odd presses lower the barrier. Even presses raise it and return the counter to 0.
    /// </summary>
    public void Fatak1()
    {
        z++;
        if (z == 1)
        {
            fatak1 = true;
         
        }
        if (z == 2)
        {
            fatak1 = false;
            z = 0;
        }
    }

    public void Fatak2()
    {
        x++;
        if (x == 1)
        {
            fatak2 = true;

        }
        if (x == 2)
        {
            fatak2 = false;
            x = 0;
        }
    }

    public void Fatak3()
    {
        w++;
        if (w == 1)
        {
            fatak3 = true;

        }
        if (w == 2)
        {
            fatak3 = false;
            w = 0;
        }
    }

    public void Fatak4()
    {
        y++;
        if (y == 1)
        {
            fatak4 = true;

        }
        if (y == 2)
        {
            fatak4 = false;
            y = 0;
        }
    }

    public void Pause()
    {
        PauseMenu.SetActive(true);
        PauseBtn.SetActive(false);
        // Freezes car movement and spawn timers, which use deltaTime.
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
        // Set before the async load starts; Start clears it again in the reloaded scene.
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
