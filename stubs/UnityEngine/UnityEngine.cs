// A plain stand-in for Unity's UnityEngine namespace, written from what the game's scripts call; it runs
// no rendering, physics or player loop of its own, only what UnityHost asks of it.
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// Script attached to a game object; its Awake, OnEnable, OnDisable and Start are found by name
    /// </summary>
    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Calls waiting for their time; a rate of 0 runs once
        /// </summary>
        private readonly List<PendingCall> pending = new List<PendingCall>();
        internal bool awake;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            pending.Add(new PendingCall { method = methodName, due = UnityHost.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            pending.RemoveAll(call => call.method == methodName);
        }

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        internal void RunDueCalls(float now)
        {
            foreach (PendingCall call in pending.ToArray())
            {
                // A call cancelled by one that ran before it in this frame no longer runs.
                while (pending.Contains(call) && call.due <= now)
                {
                    Call(call.method);
                    if (call.rate > 0f)
                    {
                        call.due += call.rate;
                    }
                    else
                    {
                        pending.Remove(call);
                    }
                }
            }
        }

        private class PendingCall
        {
            public string method;
            public float due;
            public float rate;
        }
    }

    /// <summary>
    /// Object of a scene; new ones are active
    /// </summary>
    public class GameObject
    {
        /// <summary>
        /// Every object made since the last UnityHost.Reset
        /// </summary>
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string name;
        public string tag;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// A script added to an active object wakes at once; on an inactive one it waits for SetActive(true)
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour)
            {
                behaviour.Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (value)
                {
                    behaviour.Wake();
                }
                else
                {
                    behaviour.Call("OnDisable");
                }
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return live.FirstOrDefault(gameObject => gameObject.activeSelf && gameObject.tag == tag);
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// Saved values, kept in memory
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A scene load under way
    /// </summary>
    public class AsyncOperation
    {
        private readonly string scene;

        internal AsyncOperation(string scene)
        {
            this.scene = scene;
        }

        public float progress { get; internal set; }

        public bool isDone { get; private set; }

        public bool allowSceneActivation { get; set; } = true;

        /// <summary>
        /// One frame of loading: progress grows up to 0.9, and once activation is allowed the scene becomes active
        /// </summary>
        internal void Step()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(0.9f, progress + 0.3f);
            }
            else if (allowSceneActivation)
            {
                SceneManager.active = scene;
                progress = 1f;
                isDone = true;
            }
        }
    }

    /// <summary>
    /// Host side of the stand-in: what Unity does around the scripts, called by the example and the tests
    /// </summary>
    public static class UnityHost
    {
        /// <summary>
        /// Scaled game time
        /// </summary>
        internal static float time;

        /// <summary>
        /// Run one frame of the given length: Start of new scripts, then the calls that have come due, then scene loads
        /// </summary>
        public static void Frame(float seconds)
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            time += seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.RunDueCalls(time);
            }
            SceneManager.Advance();
        }

        /// <summary>
        /// Start again with no objects, time, saved values, scene loads or input handlers
        /// </summary>
        public static void Reset()
        {
            GameObject.live.Clear();
            time = 0f;
            Time.timeScale = 1f;
            PlayerPrefs.ints.Clear();
            SceneManager.Reset();
            InputSystem.Users.InputUser.Reset();
        }

        private static MonoBehaviour[] Behaviours()
        {
            return GameObject.live.Where(gameObject => gameObject.activeSelf)
                .SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToArray();
        }
    }
}
