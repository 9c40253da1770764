// Plain stand-in for the Unity engine: only the UnityEngine members that the scripts in src/ call.
// It draws nothing; PlayerLoop.cs plays the host's part of running frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Does nothing in this stub, whereas Unity keeps the target alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            all.Add(this);
        }

        /// <summary>
        /// Adds the component and runs its Awake at once, as Unity does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Send("Awake");
            return component;
        }

        public static GameObject Find(string name)
        {
            // This stub returns the first object with the name, whether active or not, whereas
            // Unity's Find returns only active GameObjects.
            return all.FirstOrDefault(g => g.name == name);
        }

        public void SendMessage(string methodName, object value)
        {
            // Here a component without the method is skipped silently; in Unity, by default, a
            // message that no component receives logs an error.
            foreach (Component component in components.ToArray())
                component.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal MethodInfo MethodNamed(string methodName)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        internal void Send(string methodName, params object[] args)
        {
            MethodInfo method = MethodNamed(methodName);
            if (method != null && method.GetParameters().Length == args.Length)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public string name;
            public IEnumerator body;
            public double due;
        }

        readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Starts the coroutine by its method name and runs it at once up to its first yield.
        /// </summary>
        public void StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = MethodNamed(methodName);
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            Routine routine = new Routine { name = methodName, body = (IEnumerator)method.Invoke(this, args) };
            routines.Add(routine);
            Step(routine);
        }

        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.name == methodName);
        }

        /// <summary>
        /// Resumes, once, each coroutine that was running before this call and is due.
        /// </summary>
        internal void ResumeCoroutines()
        {
            foreach (Routine routine in routines.ToArray())
                if (routines.Contains(routine) && Time.now >= routine.due)
                    Step(routine);
        }

        void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            // Anything but WaitForSeconds, such as null or 0, waits for the next frame.
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.due = wait == null ? 0 : Time.now + wait.seconds;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        internal static double now;

        public static float realtimeSinceStartup
        {
            // This is the simulated clock, which only PlayerLoop.Frame advances, not real elapsed
            // time as in Unity.
            get { return (float)now; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase
    {
        Began,
    }

    public struct Vector2
    {
        public float x;
        public float y;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }
}
