/*
 * Handles menu buttons: start loads build scene 1, settings and credits show their panels, back
 * hides both, and exit quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuButtons : MonoBehaviour
{
    [SerializeField] GameObject menu;
    [SerializeField] GameObject settingsMenu;
    [SerializeField] GameObject creditsMenu;

    public void StartPressed()
    {
        SceneManager.LoadScene(1); 
    }

    public void SettingsPressed()
    {
        settingsMenu.SetActive(true);
    }

    public void CreditsPressed()
    {
        creditsMenu.SetActive(true);
    }

    public void ExitPressed()
    {
        Application.Quit();
        // Application.Quit does nothing in the editor, so this log is the only sign there.
        Debug.Log("The game is closed... Should be if you use a build");
    }

    public void BackPressed()
    {
        settingsMenu.SetActive(false);
        creditsMenu.SetActive(false);
    }
}
