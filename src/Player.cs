using UnityEngine;
using System.Collections;

/// <summary>
/// Keyboard-driven player; it uses the same grounding and sound logic as Player_Android, plus an
/// unstick key and a cheat code.
/// </summary>
public class Player : MonoBehaviour
{
    public float thrust;
    public Rigidbody2D rb;
    public AudioClip HitSound;
    public AudioClip Fall;
    bool I, A, M, P, U, S, Y, isGrounded, Cheat;
    float LastJump;
    AudioSource audioSource;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        isGrounded = false;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == 8)
        {
            ContactPoint2D[] contacts = new ContactPoint2D[1];
            other.GetContacts(contacts);
            if (contacts[0].normal.y > 0) { // if normal vector is pointing up - player is touching ground
                isGrounded = true;
                // Cancels a pending ungrounding so ground touched again within 0.15 s keeps
                // jumping possible.
                StopCoroutine("ungroundAfterExit");
            }

        }
        // Play a sound after player hits something
        audioSource = GetComponents<AudioSource>()[0];
        audioSource.clip = HitSound;
        // Volume grows with speed, e.g. speed 5 gives 0.5, and it reaches full volume at 10.
        audioSource.volume = rb.velocity.magnitude*0.1f;
        audioSource.Play();

        // Play a sound when player hits ground while falling
        if (other.relativeVelocity.y > 16.5f)
        {
            // Needs a second AudioSource so the landing sound and the hit sound can overlap.
            audioSource = GetComponents<AudioSource>()[1];
            audioSource.volume = 0.5f;
            audioSource.clip = Fall;
            audioSource.Play();
        }
    }
    void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.layer == 8)
        {
            ContactPoint2D[] contacts = new ContactPoint2D[1];
            other.GetContacts(contacts);
            if (contacts[0].normal.y > 0)
            { // if normal vector is pointing up - player is touching ground
                isGrounded = true;
                StopCoroutine("ungroundAfterExit");
            }

        }
    }

        void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.layer == 8)
        {
            StartCoroutine("ungroundAfterExit"); // waits briefly and sets isGrounded to false
        }
    }

    void Update()
    {
        // Scaling by frame time keeps torque per second roughly the same at any frame rate.
        float Movement = Input.GetAxis("Horizontal") * Time.deltaTime;
        float Look = Input.GetAxis("Vertical") * Time.deltaTime;



        // GetKeyDown fires only on the press frame, so holding Space does not repeat jumps.
        if (isGrounded && Input.GetKeyDown(KeyCode.Space) && (Time.timeSinceLevelLoad-LastJump)>0.1)
            {
                LastJump = Time.timeSinceLevelLoad;
                if (Cheat)
            {
                rb.AddForce(Vector2.up * 50f);// Higher if player unlocked cheats
            }
                else
            {
                rb.AddForce(Vector2.up * 45f);// jump force
            }
            // Ends grounding 0.05 s after a jump so the ground check cannot allow a second jump.
            StartCoroutine("ungroundAfterJump");

        }

        if (Input.GetKeyDown(KeyCode.R))
        { // when R is pressed set position slightly higher to unstick
                // Moves the ball up by 0.1 units without changing its velocity.
                rb.transform.position = rb.transform.position+Vector3.up / 10;

        }

        if (isGrounded)
      {
            rb.AddTorque(-Movement*15);                              // Roll when on ground
      }
       else if ((rb.velocity.x < 6 && rb.velocity.x >= 0) || (rb.velocity.x > -6 && rb.velocity.x < 0)){ // Speedlimit in air
            rb.AddTorque(-Movement*3);
            rb.AddForce(Vector2.right * Movement * 35);         // Smaller body control in air
      }
        // Each letter stays latched once pressed, so keys may come with other keys in between, but
        // each must be pressed after the one before it; pressing a later letter early is not
        // counted.
        if (I == true || Key(KeyCode.I))
        { // if the player presses these 7 keys in order he can Trigger Cheat
            I = true;
            if (A == true || Key(KeyCode.A))
            {
                A = true;
                if (M == true || Key(KeyCode.M))
                {
                    M = true;
                    if (P == true || Key(KeyCode.P))
                    {
                        P = true;
                        if (U == true || Key(KeyCode.U))
                        {
                            U = true;
                            if (S == true || Key(KeyCode.S))
                            {
                                S = true;
                                if (Y == true || Key(KeyCode.Y))
                                {
                                    I = false;
                                    A = false;
                                    M = false;
                                    P = false;
                                    U = false;
                                    S = false;
                                    Y = false;
                                    Cheat = true;


                                }
                            }
                        }
                    }
                }
            }
        }
    }


    IEnumerator ungroundAfterExit() // waits 0.15 seconds and sets isGrounded to false
    {
        yield return new WaitForSeconds(0.15f);
        isGrounded = false;
    }

    IEnumerator ungroundAfterJump() // waits 0.05 seconds and sets isGrounded to false
    {
        yield return new WaitForSeconds(0.05f);
        isGrounded = false;
    }
    bool Key(KeyCode Key)
    { // Returns true if the key was pressed this frame
        return Input.GetKeyDown(Key);
    }


}
