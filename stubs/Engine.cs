// Stand-in for the core of the Unity engine (UnityEngine): game objects, components, the
// MonoBehaviour lifecycle and the player loop. It draws nothing: it keeps each object's state and
// calls the scripts' messages by name, public or private, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool m_Active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf => m_Active;

        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            m_Active = value;
            Engine.Refresh();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                received |= Engine.Call(behaviour, methodName);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Only the active objects of the loaded scene are found.</summary>
        public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public string name => gameObject.name;
        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 angles = rotation.eulerAngles;
            rotation = Quaternion.Euler(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool m_Awake, m_Enabled, m_Started;
        internal readonly List<(IEnumerator routine, double wake)> m_Routines = new List<(IEnumerator, double)>();

        /// <summary>Runs the routine up to its first yield at once, the rest in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    /// <summary>
    /// The player loop: one frame is one fixed step of Time.fixedDeltaTime, in simulated time.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> Objects = new List<GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        private static bool s_Building;

        /// <summary>Seconds of simulated time since the program started.</summary>
        public static double time { get; private set; }

        /// <summary>The objects of the loaded scene, shown or not, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> objects => Objects;

        /// <summary>Drops the loaded scene and builds the next; fields are wired before Awake.</summary>
        internal static void Load(Action build)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                Enable(behaviour, false);
            Objects = new List<GameObject>();
            s_Building = true;
            build();
            s_Building = false;
            Refresh();
        }

        /// <summary>Calls Awake, OnEnable and OnDisable for every script whose object was shown or hidden.</summary>
        internal static void Refresh()
        {
            if (s_Building)
                return;
            foreach (MonoBehaviour behaviour in Behaviours())
                Enable(behaviour, behaviour.gameObject.activeInHierarchy);
        }

        private static void Enable(MonoBehaviour behaviour, bool on)
        {
            if (on && !behaviour.m_Awake)
            {
                behaviour.m_Awake = true;
                Call(behaviour, "Awake");
            }
            if (on == behaviour.m_Enabled)
                return;
            behaviour.m_Enabled = on;
            // Coroutines end with their object.
            if (!on)
                behaviour.m_Routines.Clear();
            Call(behaviour, on ? "OnEnable" : "OnDisable");
        }

        private static MonoBehaviour[] Behaviours() => Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        /// <summary>One frame: a pending scene load, Start, FixedUpdate, Update, then the coroutines that are due.</summary>
        public static void Step()
        {
            SceneManagement.SceneManager.LoadPending();
            time += Time.fixedDeltaTime;
            MonoBehaviour[] live = Behaviours().Where(b => b.m_Enabled).ToArray();
            foreach (MonoBehaviour behaviour in live.Where(b => b.m_Enabled && !b.m_Started))
            {
                behaviour.m_Started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => b.m_Enabled))
                Call(behaviour, "FixedUpdate");
            foreach (MonoBehaviour behaviour in live.Where(b => b.m_Enabled))
                Call(behaviour, "Update");
            foreach (MonoBehaviour behaviour in live)
                foreach (var (routine, wake) in behaviour.m_Routines.ToArray())
                    if (behaviour.m_Enabled && time >= wake - 1e-4)
                    {
                        behaviour.m_Routines.Remove((routine, wake));
                        Resume(behaviour, routine);
                    }
        }

        internal static void Resume(MonoBehaviour behaviour, IEnumerator routine)
        {
            if (routine.MoveNext())
                behaviour.m_Routines.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.m_Seconds : 0)));
        }

        /// <summary>Calls the named method without arguments if the script has one; an exception is logged, as Unity does.</summary>
        internal static bool Call(MonoBehaviour behaviour, string methodName)
        {
            var key = (behaviour.GetType(), methodName);
            if (!s_Methods.TryGetValue(key, out MethodInfo method))
                s_Methods[key] = method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return false;
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Application
    {
        /// <summary>False here; a test may set it.</summary>
        public static bool isMobilePlatform { get; set; }

        /// <summary>Set by Quit; the host ends its loop.</summary>
        public static bool quitRequested { get; private set; }

        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        public static void InitState(int seed) => s_Random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => s_Random.Next(minInclusive, maxExclusive);
    }

    /// <summary>Kept in a file, so a saved value is there at the next start.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity3d", AppDomain.CurrentDomain.FriendlyName, "prefs");

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Read().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static void SetFloat(string key, float value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value.ToString("R", CultureInfo.InvariantCulture);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }

        private static Dictionary<string, string> Read() => !File.Exists(path) ? new Dictionary<string, string>() :
            File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
