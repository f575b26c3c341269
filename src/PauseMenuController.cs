using UnityEngine;

public class PauseMenuController : MonoBehaviour
{
    // Static so other scripts can check whether the game is paused
    public static bool GameIsPaused = false;
    public GameObject pauseMenuUI;
    public GameObject settingsMenuUI;


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    //Pause the game
    void Pause() 
    {
        pauseMenuUI.SetActive(true);
        // A timeScale of 0 freezes Time.deltaTime, which stops movement and spawn timers, but
        // Update and input still run.
        Time.timeScale = 0;
        GameIsPaused = true;
    }

    public void Resume() //this just unpausing the game
    {
        pauseMenuUI.SetActive(false);
        // Hiding the settings panel here ensures Resume closes it even when it was opened from the
        // pause menu.
        settingsMenuUI.SetActive(false);
        // Resume must reset timeScale to 1, or the next scene would start frozen.
        Time.timeScale = 1;
        GameIsPaused = false;
    }

    public void Quit() //exit aplicationm/game (editor)
    {
        print ("Quit Game!");
        Application.Quit();
    }

    public void OpenSettings() 
    {
        print ("Open Settings Menu");
        settingsMenuUI.SetActive(true);
    }
}
