// Stands in for the Unity engine: what src/ and example/ need to build scenes and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector2 zero => default;
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y;

        public Vector3(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public static class Time
    {
        /// <summary>
        /// Unity measures deltaTime per frame; here it is a fixed 0.02 seconds, so every frame
        /// advances Time.time and falling bodies by the same step.
        /// </summary>
        public const float deltaTime = 0.02f;
        public static float time;
    }

    public enum KeyCode
    {
        None,
        Space
    }

    public static class Input
    {
        // Set by the host, for one frame.
        public static KeyCode keyDown;
        public static int mouseButtonDown = -1;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        public static bool GetMouseButtonDown(int button) => button == mouseButtonDown;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * random.Next(16777217) / 16777216f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AudioClip
    {
        public string name;
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("plays " + clip.name);
    }

    public class Transform
    {
        public Vector3 position;

        public void Translate(Vector3 translation) => position += translation;
    }

    public class GameObject
    {
        public static readonly List<GameObject> all = new();

        public string name;
        public string tag;
        public bool activeSelf = true;
        public readonly Transform transform = new();
        internal readonly List<Component> components = new();

        public GameObject(string name) => this.name = name;

        /// <summary>
        /// Unlike Unity, whose Find returns only active objects, this one also finds inactive ones,
        /// the first in list order.
        /// </summary>
        public static GameObject Find(string name) => all.Find(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.activeSelf && g.tag == tag);
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Messages are private methods, found by name.
        public void SendMessage(string methodName, params object[] args)
        {
            // Only non-public instance methods receive the message here, and a message nobody
            // handles is dropped silently; Unity also calls public methods and by default logs an
            // error when there is no receiver.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
            {
                behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, args);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = position;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            GameObject.all.Add(copy);
            return copy;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);

        internal void Fall()
        {
            velocity.y -= 9.81f * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.repeats.Add((gameObject, methodName, Time.time + time, repeatRate));
    }

    public static class Engine
    {
        static readonly HashSet<GameObject> started = new();
        internal static readonly List<(GameObject, string, float, float)> repeats = new();

        public static void Frame()
        {
            foreach (GameObject gameObject in GameObject.all.ToArray())
            {
                if (gameObject.activeSelf)
                {
                    if (started.Add(gameObject))
                    {
                        gameObject.SendMessage("Awake");
                        gameObject.SendMessage("Start");
                    }
                    gameObject.SendMessage("Update");
                    gameObject.GetComponent<Rigidbody2D>()?.Fall();
                }
            }
            Time.time += Time.deltaTime;
            for (int i = 0; i < repeats.Count; i++)
            {
                var (target, method, due, rate) = repeats[i];
                if (due <= Time.time + 0.001f)
                {
                    repeats[i] = (target, method, due + rate, rate);
                    target.SendMessage(method);
                }
            }
            Input.keyDown = KeyCode.None;
            Input.mouseButtonDown = -1;
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public class ButtonClickedEvent : List<Action>
        {
            public void AddListener(Action call) => Add(call);
        }

        public readonly ButtonClickedEvent onClick = new();
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Set by the host: what builds each scene.
        public static Action[] scenes;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Unity completes LoadScene in the next frame; here the old objects and repeats vanish
            // and the new scene is built at once.
            GameObject.all.Clear();
            Engine.repeats.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}
