using UnityEngine;

/// <summary>
/// Trigger zone that moves the player to the scene object named in Object.
/// </summary>
public class Teleport : MonoBehaviour {

public string Object;
    void OnTriggerEnter2D(Collider2D col)
    {
        // Teleports player to the object defined in unity editor
        if (col.gameObject.name == "Player")
        {
            GameObject Player = GameObject.Find("Player");
            // A step of 100 only lands on the target if it is within 100 units; otherwise the
            // player moves 100 units toward it.
            Player.transform.position = Vector3.MoveTowards(Player.transform.position, GameObject.Find(Object).transform.position, 100);
        }

    }
}
