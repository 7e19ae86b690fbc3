// A stand-in for the Unity engine, not the engine: only the members that src/ calls, plus what the
// host's part needs to drive them (Engine, AddComponent, the scene and quit flags). Its clock is
// virtual, and what a player would see or hear prints one line with the game time instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's loop: starts behaviours, resumes coroutines on a virtual clock.</summary>
    public static class Engine
    {
        public static float time;
        public static readonly List<string> Lines = new List<string>();
        internal static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static readonly List<(float wake, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Log(string name, string what)
        {
            Lines.Add($"{time,7:0.00}s {name}: {what}");
            Console.WriteLine(Lines[Lines.Count - 1]);
        }

        internal static void Run(IEnumerator routine)
        {
            // Any yield other than WaitForSeconds, such as null or a nested coroutine, resumes at
            // the same game time in this stub. Unity instead resumes a null yield on the next
            // frame and waits for a nested coroutine to finish.
            if (routine.MoveNext())
                waiting.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
        }

        /// <summary>Runs the game for the given seconds of game time, or until it quits.</summary>
        public static void Advance(float seconds)
        {
            float end = time + seconds;
            while (!Application.hasQuit)
            {
                foreach (var b in toStart.ToList())
                {
                    toStart.Remove(b);
                    b.GetType().GetMethod("Start", Any)?.Invoke(b, null);
                }
                var next = waiting.OrderBy(w => w.wake).FirstOrDefault();
                if (next.routine == null || next.wake > end) { time = end; return; }
                waiting.Remove(next);
                time = next.wake;
                Run(next.routine);
            }
        }

        public static void Reset()
        {
            time = 0;
            Lines.Clear();
            toStart.Clear();
            waiting.Clear();
            Application.hasQuit = false;
            SceneManagement.SceneManager.loaded = null;
            SceneManagement.SceneManager.onLoad = null;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static implicit operator Color(Vector4 v) => new Color { r = v.x, g = v.y, b = v.z, a = v.w };
    }

    public class GameObject
    {
        public string name;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b) Engine.toStart.Add(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Vector3 at;
        public Vector3 position
        {
            get => at;
            set { at = value; Engine.Log(gameObject.name, "moved to " + value); }
        }
    }

    public class SpriteRenderer : Component
    {
        Color shade;
        public Color color
        {
            get => shade;
            set { shade = value; Engine.Log(gameObject.name, $"alpha {value.a:0.00}"); }
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) => bools.TryGetValue(name, out var on) && on;
        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Engine.Log(gameObject.name, $"{name} = {value}");
        }
    }

    public class AudioSource : Component
    {
        public void Play() => Engine.Log(gameObject.name, "played");
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
        public void StartCoroutine(string method) => StartCoroutine((IEnumerator)GetType().GetMethod(method, Engine.Any).Invoke(this, null));
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        /// <summary>
        /// The result never reaches max here, while Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Application
    {
        public static bool hasQuit;
        public static void Quit()
        {
            Engine.Log("game", "quit");
            hasQuit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The last scene loaded, and the host's hook that builds a scene when it loads.</summary>
        public static string loaded;
        public static Action<string> onLoad;

        /// <summary>
        /// The scene loads at once, and every existing object and coroutine lives on. Unity
        /// completes LoadScene in a later frame and, in its default single mode, destroys the old
        /// scene's objects.
        /// </summary>
        public static void LoadScene(string name)
        {
            loaded = name;
            Engine.Log("scene", "loaded " + name);
            onLoad?.Invoke(name);
        }
    }
}
