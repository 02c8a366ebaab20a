using UnityEngine;

/// <summary>
/// Trigger zone that sends the player back to the object named "Spawn".
/// </summary>
public class Respawn : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col)
    {
        // if player gets to trigger collider transfer it back to spawn point
        if (col.gameObject.name == "Player")
        {
            GameObject Player = GameObject.Find("Player");
            // A step of 100 reaches the spawn whenever it is within 100 units; if it is farther,
            // the player only moves 100 units toward it.
            Player.transform.position = Vector3.MoveTowards(Player.transform.position,GameObject.Find("Spawn").transform.position,100);
        }
  
    }
}
