/*
 * Touch button that keeps Player_Android.JUMP true while held and false on release. Start caches
 * the component from the object named "Player", so that object must exist with a Player_Android.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class JUMP : MonoBehaviour,IPointerUpHandler, IPointerDownHandler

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
        //Start jumping
        player_android.JUMP = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        //Stop jumping
        player_android.JUMP = false;
    }

}
