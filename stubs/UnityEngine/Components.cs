// A plain stand-in for the Unity engine's built-in components, so that the game's scripts build and
// run here. It is not the engine: no physics, rendering or sound, only the state the scripts read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NAudio.Wave;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        // Empty at zero when the collider is off, as the engine gives it.
        public Bounds bounds
        {
            get
            {
                if (!isActiveAndEnabled)
                    return new Bounds(Vector3.zero, Vector3.zero);
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position + offset, new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), 0f));
            }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                return GameObject.FindGameObjectsWithTag("MainCamera").SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled);
            }
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Bounds bounds { get; }

        // Made by the host, of the given size.
        public Sprite(float width, float height)
        {
            bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0f));
        }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    // Plays nothing: it keeps the clip's place in time, running with Time.time.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private AudioClip playing;
        private bool looping;
        private bool oneShot;
        private float start;

        public bool loop
        {
            get { return looping; }
            set
            {
                // Turning loop off lets the current pass finish.
                if (isPlaying && looping && !oneShot && !value)
                    start += Mathf.Floor((Time.time - start) / playing.length) * playing.length;
                looping = value;
            }
        }

        public bool isPlaying
        {
            get
            {
                if (playing && (oneShot || !looping) && Time.time - start >= playing.length)
                    playing = null;
                return playing;
            }
        }

        public float time
        {
            get { return isPlaying ? (Time.time - start) % playing.length : 0f; }
        }

        public void Play()
        {
            playing = clip;
            oneShot = false;
            start = Time.time;
        }

        public void PlayOneShot(AudioClip clip)
        {
            playing = clip;
            oneShot = true;
            start = Time.time;
        }
    }

    public static class Resources
    {
        // The file at that path under the Resources folder copied next to the program, or null.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (typeof(T) != typeof(AudioClip) || !File.Exists(file))
                return null;
            using (WaveFileReader reader = new WaveFileReader(file))
            {
                return new AudioClip { name = Path.GetFileName(path), length = (float)reader.TotalTime.TotalSeconds } as T;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
