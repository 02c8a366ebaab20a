using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Menu actions for buttons; Name must match a scene in the build settings.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public string Name;

    public void StartGame()
    {
        //starts the level assigned in unity editor
        SceneManager.LoadScene(Name);
    }

    public void Exit()
    {
        //Exits the game
        Application.Quit();
    }

}
