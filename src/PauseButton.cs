/*
 * Escape toggles a pause menu. Pausing sets the time scale to zero and sets a static flag that
 * other scripts read to block input.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    public static bool isGamePaused = false;

    public GameObject pauseMenuUI;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isGamePaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    void Resume ()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        isGamePaused = false;
    }

    public void Pause ()
    {
        pauseMenuUI.SetActive(true);
        // A zero time scale also holds pending Invoke timers until Resume.
        Time.timeScale = 0f;
        isGamePaused = true;
    }
}
