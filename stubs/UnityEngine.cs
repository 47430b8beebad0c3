// A plain stand-in for the Unity engine and TextMesh Pro; it prints what would be seen and heard.
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public enum KeyCode { None, Space, Escape }

    public class GameObject
    {
        public string name;
        public Transform transform = new();
        bool active;
        List<Component> components = new();

        public GameObject(string name, bool active = true)
        {
            this.name = name;
            this.active = active;
        }

        public void SetActive(bool value) => active = Engine.Show(active, value, name + (value ? " shown" : " hidden"));

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform
    {
        public float angle;

        /// <summary>
        /// Only the z angle is added and x and y are ignored, while Unity's Rotate turns the
        /// transform about all three axes.
        /// </summary>
        public void Rotate(float x, float y, float z) => angle += z;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    public class AudioClip { public string name; }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set => field = Engine.Show(field, value, gameObject.name + " clip: " + value.name); }
        public float volume { get; set => field = Engine.Show(field, value, gameObject.name + " volume: " + value); } = 1f;

        public void Play() => PlayOneShot(clip, 1);

        /// <summary>
        /// volumeScale is ignored here, while Unity plays the clip at that fraction of the source's
        /// volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine(gameObject.name + " plays " + clip.name);
    }

    public class Animator : Component { public void SetTrigger(string name) => Console.WriteLine(gameObject.name + ": " + name); }

    public class SpriteRenderer : Component { }

    public static class Input { public static bool GetKeyDown(KeyCode key) => key == Engine.key; }

    public static class Time { public static float timeScale = 1f; }

    public static class Random
    {
        /// <summary>
        /// NextDouble stays below 1, so max is never returned, while Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }

    public static class Engine
    {
        public static List<MonoBehaviour> behaviours = new();
        public static List<(MonoBehaviour behaviour, string method, float time)> invokes = new();
        public static float time;
        public static KeyCode key;
        public static HashSet<MonoBehaviour> started = new();

        public static void Frame(float seconds, KeyCode pressed)
        {
            key = pressed;
            time += seconds * Time.timeScale;
            foreach (var behaviour in behaviours.ToArray())
            {
                if (started.Add(behaviour))
                    Call(behaviour, "Start");
                Call(behaviour, "Update");
                foreach (var invoke in invokes.Where(i => i.behaviour == behaviour && i.time <= time).ToArray())
                {
                    invokes.Remove(invoke);
                    Call(behaviour, invoke.method);
                }
            }
        }

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);

        public static T Show<T>(T old, T value, string line)
        {
            if (!Equals(old, value))
                Console.WriteLine(line);
            return value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes;

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.behaviours.Clear();
            Engine.invokes.Clear();
            Engine.started.Clear();
            // The scene is built at once inside this call, while Unity finishes loading a scene on
            // a later frame.
            scenes[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.UIElements { }

namespace TMPro
{
    public class TMP_Dropdown : Component { public int value; }

    public class TextMeshProUGUI : Component
    {
        public string text { get; set => field = Engine.Show(field, value, gameObject.name + ": " + value); }
    }
}
