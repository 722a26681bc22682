// A plain stand-in for the Unity engine's runtime: time, input, log, coroutines and the frame that the
// host runs. It is not the engine: it calls the scripts' messages in the engine's order, nothing more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// Gives the set value at once, whereas Unity eases keyboard axes in and out by their
        /// sensitivity and gravity.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool anyKeyDown
        {
            get { return keysDown.Count > 0; }
        }

        // The host's part: an axis held until it is set again, a key pressed for the next frame.
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void Clear(bool axesToo)
        {
            keysDown.Clear();
            if (axesToo)
                axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool hasQuit { get; private set; }

        public static void Quit()
        {
            hasQuit = true;
        }

        internal static void Reset()
        {
            hasQuit = false;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    // The host's calls, not the engine's: one frame in the engine's order, and a reset for the next run.
    public static class Host
    {
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            MonoBehaviour[] scripts = GameObject.all.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();

            // Awake waits for the next frame for every script not yet woken, unlike Unity, which
            // calls Awake inside AddComponent on an active object.
            foreach (MonoBehaviour s in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy).ToArray())
            {
                s.awoken = true;
                Send(s, "Awake");
            }
            foreach (MonoBehaviour s in scripts.Where(s => !s.started && s.isActiveAndEnabled).ToArray())
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (MonoBehaviour s in scripts)
            {
                if (s.isActiveAndEnabled)
                    Send(s, "Update");
            }
            MoveCoroutines();
            foreach (MonoBehaviour s in scripts)
            {
                if (s.isActiveAndEnabled)
                    Send(s, "LateUpdate");
            }

            Input.Clear(false);
            Time.time += deltaTime;
        }

        public static void Reset()
        {
            GameObject.all.Clear();
            MonoBehaviour.coroutines.Clear();
            Input.Clear(true);
            Application.Reset();
            Time.time = 0f;
            Time.deltaTime = 0f;
        }

        private static void MoveCoroutines()
        {
            // Those of an object that went inactive are dropped, as the engine stops them.
            MonoBehaviour.coroutines.RemoveAll(c => !c.Key.gameObject.activeInHierarchy);
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in MonoBehaviour.coroutines.ToArray())
            {
                object wait = c.Value.Current;
                // Any other yielded value, null included, lets the routine go on this frame; Unity
                // would run a yielded IEnumerator to its end as a nested coroutine first.
                bool ready = wait is WaitForSeconds w ? Time.time >= w.until : !(wait is WaitUntil u) || u.predicate();
                if (ready && !c.Value.MoveNext())
                    MonoBehaviour.coroutines.Remove(c);
            }
        }

        private static void Send(MonoBehaviour script, string message)
        {
            Type type = script.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            method?.Invoke(script, null);
        }
    }
}
