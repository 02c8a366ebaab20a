// Stand-in for the Unity engine: the components the scripts use.
// It does no rendering, physics simulation or sound output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Rigidbody2D : Component
    {
        // Set by the host, as physics would
        public Vector2 velocity;
        // What was added, for the host to read and clear
        public Vector2 addedForce;
        public float addedTorque;

        public void AddForce(Vector2 force)
        {
            addedForce = addedForce + force;
        }

        public void AddTorque(float torque)
        {
            addedTorque += torque;
        }
    }

    public class Collider2D : Component
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    // Made by the host for each collision it delivers
    public class Collision2D
    {
        public GameObject gameObject;
        public Vector2 relativeVelocity;
        public ContactPoint2D[] contacts;

        public int GetContacts(ContactPoint2D[] contacts)
        {
            int count = Math.Min(contacts.Length, this.contacts.Length);
            Array.Copy(this.contacts, contacts, count);
            return count;
        }
    }

    // An orthographic camera looking along z
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9;

        // The loaded scene's camera
        public static Camera main => GameObject.scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = position - transform.position;
            return new Vector3(local.x / (2 * orthographicSize * aspect) + 0.5f, local.y / (2 * orthographicSize) + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - 0.5f) * 2 * orthographicSize * aspect, (position.y - 0.5f) * 2 * orthographicSize, position.z);
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        // For the host: each clip that started, with its volume, until the host clears it
        public static readonly List<(AudioClip clip, float volume)> started = new List<(AudioClip clip, float volume)>();
        float currentVolume = 1;

        public AudioClip clip;

        public float volume
        {
            get => currentVolume;
            set => currentVolume = Math.Clamp(value, 0, 1);
        }

        public void Play()
        {
            started.Add((clip, volume));
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
