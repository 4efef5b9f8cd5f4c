// Stands in for the Unity engine: the plain types, settings and services that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0f, 1f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(float d, Vector2 a) => new Vector2(d * a.x, d * a.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0f) { }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive)
            => (float)(minInclusive + (maxInclusive - minInclusive) * (random.Next(int.MaxValue) / (double)(int.MaxValue - 1)));
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// The step is fixed at 0.02 s and is read-only here, unlike Unity, where fixedDeltaTime
        /// can be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1f;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This only sets a flag that ends the host's loop and stops Run.
        /// </summary>
        public static void Quit() => Engine.quitRequested = true;
    }

    public static class QualitySettings
    {
        /// <summary>
        /// The value is stored but ignored. Frame length here follows only targetFrameRate, whereas
        /// in Unity a nonzero vSyncCount makes targetFrameRate ignored.
        /// </summary>
        public static int vSyncCount { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Ints kept in a text file of key=value lines: PLAYERPREFS, else PlayerPrefs.txt in the working directory.</summary>
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            var path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
            if (path != loadedPath)
            {
                loadedPath = path;
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out var v) ? v : defaultValue;

        /// <summary>
        /// Each change is written to the file at once, unlike Unity, which writes on Save or when
        /// the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            if (Values().TryGetValue(key, out var v) && v == value) return;
            values[key] = value;
            File.WriteAllLines(loadedPath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>No audio device: writes the clip's name unless the listener is paused.</summary>
        public void Play()
        {
            if (clip != null && !AudioListener.pause) Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetSceneAt(int index) => new Scene { name = Engine.sceneName };
    }
}
