/*
 * Shows a running hours, minutes and seconds timer on a TextMesh, then freezes it and plays the
 * Congratulations clip when the object named "Player" enters this trigger. Update rewrites the
 * text every frame until the trigger sets gameOver, so the text shown afterwards is the time at
 * arrival. Start must fetch the TextMesh before either method runs.
 */
using System;
using UnityEngine;

public class EndScreen : MonoBehaviour
{
    AudioSource audioSource;
    float EndTime;
    bool gameOver;
    TextMesh text;
    public string Level;
    public GameObject textobj;
    public AudioClip Congratulations;

    void Start()
    {
        text = textobj.GetComponent<TextMesh>();
        gameOver = false;

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Formats the time and Prints it as text once the player reaches the end of the level
        if (collision.gameObject.name == "Player" && (gameOver == false))
        {
            EndTime = Time.timeSinceLevelLoad;
            gameOver = true;
            // For example, EndTime 3725.5 gives 1 hours (3725.5/3600 truncated), 2 minutes
            // (125.5/60 truncated) and 5.50 seconds (3725.5 % 60).
            text.text = (string.Format("{0:N0}", (Math.Truncate(EndTime / 3600))) + " hours " + string.Format("{0:N0}", (Math.Truncate((EndTime % 3600) / 60))) + " minutes " + string.Format("{0:N2}", (EndTime % 60)) + " seconds");
            audioSource = GetComponents<AudioSource>()[0];
            audioSource.volume = 0.5f;
            audioSource.clip = Congratulations;
            audioSource.Play();
        }

    }
    void Update()
    {
        //Continously shows the current timer at the end
        if (gameOver == false)
        {
            text.text = (string.Format("{0:N0}", (Math.Truncate(Time.timeSinceLevelLoad / 3600))) + " hours " + string.Format("{0:N0}", (Math.Truncate((Time.timeSinceLevelLoad % 3600) / 60))) + " minutes " + string.Format("{0:N2}", (Time.timeSinceLevelLoad % 60)) + " seconds");
        }

    }
}
