using UnityEngine;
using System.Collections;


/// <summary>
/// Touch-driven player; the on-screen buttons write MoveLeft, MoveRight and JUMP, and Update reads
/// them each frame.
/// </summary>
public class Player_Android : MonoBehaviour
{
    bool isGrounded;
    public bool MoveLeft;
    public bool MoveRight;
    public bool JUMP;
    public float thrust;
    public Rigidbody2D rb;
    public AudioClip HitSound;
    public AudioClip Fall;
    float LastJump;
    AudioSource audioSource;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        isGrounded = false;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Only layer 8 counts as ground; other layers still play the hit sound.
        if (other.gameObject.layer == 8)
        {
            ContactPoint2D[] contacts = new ContactPoint2D[1];
            other.GetContacts(contacts);
            // Only the first contact is read; a positive normal y means the ball rests on top of
            // the surface.
            if (contacts[0].normal.y > 0) { // if normal vector is pointing up - player is touching ground
                isGrounded = true;
                // Cancels a pending ungrounding started by leaving ground, so touching ground
                // again within 0.15 s keeps jumping possible.
                StopCoroutine("ungroundAfterExit");
            }

        }
        // Play a sound after player hits something
        audioSource = GetComponents<AudioSource>()[0];
        audioSource.clip = HitSound;
        // Impact volume grows with speed, e.g. 5 units/s gives 0.5; 10 or more reaches the full
        // volume of 1.
        audioSource.volume = rb.velocity.magnitude*0.1f;
        audioSource.Play();

        // Play a sound when player hits ground while falling
        if (other.relativeVelocity.y > 16.5f)
        {
            // Needs at least two AudioSource components; the second one is kept for the landing
            // sound so both can play together.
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
            // A short grace period lets a jump still register just after rolling off an edge or
            // over bumps.
            StartCoroutine("ungroundAfterExit"); // waits briefly and sets isGrounded to false
        }
    }

    void Update()
    {
        float Movement = 0;

        if (MoveLeft)
        {
            // If both buttons are held, the right button wins because it is checked last.
            Movement = Time.deltaTime*(-1);
        }
        if (MoveRight)
        {
            Movement = Time.deltaTime*(1);
        }



        // The 0.1 s gap stops one held press from adding force on several frames in a row.
        if (isGrounded && JUMP && (Time.timeSinceLevelLoad - LastJump) > 0.1)
        {
            LastJump = Time.timeSinceLevelLoad;
            rb.AddForce(Vector2.up * 48.5f);// jump force
            // Clears isGrounded soon after the jump so a held button cannot jump again before
            // leaving the ground.
            StartCoroutine("ungroundAfterJump");
        }

        if (isGrounded)
            {
            // Negative torque rolls the ball clockwise, which moves it right when Movement is
            // positive.
            rb.AddTorque(-Movement*15);                              // Roll when on ground
        }
         else if ((rb.velocity.x < 6 && rb.velocity.x >= 0) || (rb.velocity.x > -6 && rb.velocity.x < 0)){ // Speedlimit in air
            rb.AddTorque(-Movement*3);
            rb.AddForce(Vector2.right * Movement * 35);         // Smaller body control in air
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
