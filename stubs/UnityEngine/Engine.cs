// Stand-in for the Unity engine: objects, scripts, the frame loop, time, input and scenes.
// It does no rendering, physics simulation or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        // The loaded scene's objects
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.name == name);
        }

        // Calls methodName, public or private, on each script of this object that has it
        public void SendMessage(string methodName, object value = null)
        {
            // Scripts without the method are skipped silently here, unlike Unity, whose
            // SendMessage by default logs an error when no receiver has it.
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // In the order they were added
        public T[] GetComponents<T>()
        {
            return gameObject.components.OfType<T>().ToArray();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal object Call(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        // The first step runs at once
        public Coroutine StartCoroutine(string methodName)
        {
            var coroutine = new Coroutine { name = methodName, routine = (IEnumerator)Call(methodName, null) };
            coroutines.Add(coroutine);
            if (!coroutine.Step())
            {
                coroutines.Remove(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.RemoveAll(c => c.name == methodName);
        }

        internal void ResumeCoroutines()
        {
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.resumeAt <= Time.timeSinceLevelLoad && !coroutine.Step())
                {
                    coroutines.Remove(coroutine);
                }
            }
        }
    }

    public class Coroutine
    {
        internal string name;
        internal IEnumerator routine;
        internal float resumeAt;

        // Runs to the next yield; false once the routine has ended
        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            // Any yield but WaitForSeconds resumes whenever ResumeCoroutines next runs, which can
            // be later in the same frame, unlike Unity, which waits until the next frame.
            resumeAt = Time.timeSinceLevelLoad + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    // The engine's loop, driven by the host
    public static class Engine
    {
        // One frame: physics is where the host delivers collisions, triggers and pointer events
        public static void Frame(float deltaTime, Action physics = null)
        {
            Time.deltaTime = deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            StartNew();
            physics?.Invoke();
            StartNew();
            foreach (var script in Scripts())
            {
                script.Call("Update", null);
            }
            foreach (var script in Scripts())
            {
                script.ResumeCoroutines();
            }
            Input.Clear();
        }

        // Start once on each script before its first Update
        static void StartNew()
        {
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start", null);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode
    {
        Space, R, I, A, M, P, U, S, Y
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            // Returns exactly what the host set, or 0 for an axis not set this frame, unlike
            // Unity, which smooths keyboard axes and throws for an axis name not defined.
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        // For the host: a key that goes down in this frame
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        // For the host: an axis value for this frame
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void Clear()
        {
            keysDown.Clear();
            axes.Clear();
        }
    }

    public static class Application
    {
        // For the host: the game asked to quit
        public static bool quitRequested { get; private set; }

        public static void Quit()
        {
            // Only a flag is set, unlike Unity, which closes the player.
            quitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // For the host: builds the scene of that name
        public static Action<string> build;

        public static void LoadScene(string sceneName)
        {
            // The scene is swapped at once, inside the calling script's frame, unlike Unity, which
            // loads it in the next frame.
            GameObject.scene.Clear();
            Time.timeSinceLevelLoad = 0;
            build(sceneName);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        // For the host to invoke
        public Action onClick;
    }
}
