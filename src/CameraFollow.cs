using UnityEngine;

/// <summary>
/// Keeps the player centred in view and follows smoothly instead of snapping.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Camera camera;
    private GameObject player; // Private variable to store a reference to the player game object

    private Vector3 offset;   // Private variable to store the offset distance between the player and camera

    // Smooth camera
    public float dampTime = 0.15f;
    private Vector3 velocity = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        // Create a private reference to the player used throughout the script.
        player = GameObject.Find("Player");
        // Overwrites any camera set in the Inspector with Camera.main.
        camera = Camera.main;

        // Calculate and store the offset value by getting the distance between the player's position and camera's position.
        offset = transform.position - player.transform.position;
    }

    void Update()
    {
        // The player's position in the camera's viewport coordinates.
        Vector3 targetViewportPos = camera.WorldToViewportPoint(player.transform.position);

        // The distance between the player and the world point at the center of the view, at the player's depth.
        Vector3 targetWorldPosition = player.transform.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, targetViewportPos.z));

        // The target world position is added to camera's current position to create the target position of the camera.
        Vector3 targetCameraPosition = transform.position + targetWorldPosition;

        // The camera's current position is smoothly interpolated to the target position.
        transform.position = Vector3.SmoothDamp(transform.position, targetCameraPosition, ref velocity, dampTime);
    }
}
