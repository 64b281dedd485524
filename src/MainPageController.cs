/*
 * Menu button handlers that quit the application or load the scenes at build index 0, 1 or 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainPageController : MonoBehaviour
{
    public void ExitApplication()
    {
        Application.Quit();
    }

    public void LoadGame() 
    {
        SceneManager.LoadScene(1);
    }

    public void LoadHelp()
    {
        SceneManager.LoadScene(2);        
    }

    public void LoadMainScene()
    {
        SceneManager.LoadScene(0);
    }
}
