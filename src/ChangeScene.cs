using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Loads the scene named in Scene either on pointer down or through SceneCH.
/// </summary>
public class ChangeScene
    : MonoBehaviour, IPointerDownHandler

{
    public string Scene;
    public void OnPointerDown(PointerEventData eventData)
    {
        //Loads new scene assigned in the unity editor, this function is for use with buttons
        SceneManager.LoadScene(Scene);
    }

    public void SceneCH()
    {
        //Loads new scene, if new scene is assigned from script
        SceneManager.LoadScene(Scene);
    }
}
