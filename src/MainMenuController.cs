using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{
    //Called when the play button is clicked
    public void PlayGame() 
    {
        // This relies on the game scene coming directly after the menu in the build settings; if
        // the menu is the last scene, the index is out of range.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1); 
        //This looks at the build index of the active scene (the main menu) and loads the next scene
    }

    //Called when the quit button is clicked
    public void QuitGame() 
    {
        print ("Quit Game!");
        // Application.Quit has no effect in the editor, so the print confirms the click there.
        Application.Quit();
    }
}
