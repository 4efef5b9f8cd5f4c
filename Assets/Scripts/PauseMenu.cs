/*
 * Applies isPaused on every frame: when set, it shows the pause canvas and stops time; otherwise
 * it hides the canvas and forces timeScale back to 1, overriding any other script's timeScale
 * while active. Buttons toggle or clear the flag, quit, or load "MainMenu".
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
 
    public string mainMenu;
    public bool isPaused;
    public GameObject pauseMenuCanvas;
 
    // Update is called once per frame
    void Update()
    {
        if (isPaused == true)
        {
            pauseMenuCanvas.SetActive(true);
            Time.timeScale = 0f;
        }
        else
        {
            pauseMenuCanvas.SetActive(false);
            Time.timeScale = 1f;
        }
    }
 
    public void Resume()
    {
        isPaused = false;
    }
 
    public void Quit()
    {
        Application.Quit();
    }
 
    public void QuitMain()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }
 
    public void paused()
    {
        isPaused = !isPaused;
    }
}
