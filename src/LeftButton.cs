/*
 * Keeps Player_Android.MoveLeft true between pointer down and pointer up. Start looks up the
 * object named "Player" and caches its Player_Android, which both pointer handlers depend on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class LeftButton : MonoBehaviour,IPointerUpHandler, IPointerDownHandler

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

        //Start movement to the left
        player_android.MoveLeft = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        //Stop movement to the left
        player_android.MoveLeft = false;
    }
}
