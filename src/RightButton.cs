/*
 * Keeps Player_Android.MoveRight true between pointer down and up. Player_Android.Update checks
 * MoveRight after MoveLeft, so holding both buttons moves right. Start caches the component from
 * the object named "Player".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class RightButton : MonoBehaviour,IPointerUpHandler, IPointerDownHandler

{
    [HideInInspector]
    public bool Pressed;

    private Player_Android player_android;

    public void Start()

    {
        GameObject player = GameObject.Find("Player");
        player_android = player.GetComponent<Player_Android>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        //Start movement to the right
        player_android.MoveRight = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        //Stop movement to the right
        player_android.MoveRight = false;
    }
}
