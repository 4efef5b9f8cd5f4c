// Stands in for the Unity engine: the player loop, scene loading and destruction that the host drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The host's scene builders, by the names that LoadScene takes.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quitRequested { get; internal set; }
        public static IReadOnlyList<GameObject> sceneObjects => objects;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string sceneName = "", pendingScene;
        internal static bool building;
        static readonly List<(Object target, double due)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double time, backlog;

        /// <summary>A template object (a prefab): outside the scene, for Instantiate to copy.</summary>
        public static GameObject Template(string name) => new GameObject(name, false);

        /// <summary>Starts the game afresh with the named scene, as a new run of the player would.</summary>
        public static void Start(string scene)
        {
            Time.timeScale = 1f;
            Application.targetFrameRate = -1;
            AudioListener.pause = false;
            quitRequested = false;
            time = backlog = 0;
            pendingScene = scene;
            LoadPending();
        }

        /// <summary>One frame: the fixed steps that scaled time has built up, Update, destruction, a scene load.</summary>
        public static void Frame()
        {
            float frame = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            float scaled = frame * Time.timeScale;
            time += scaled;
            backlog += scaled;
            while (backlog >= Time.fixedDeltaTime - 1e-6)
            {
                backlog -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var behaviour in Running(null)) Message(behaviour, "FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = scaled;
            foreach (var behaviour in Running(null)) Message(behaviour, "Update");
            var due = doomed.FindAll(d => d.due <= time);
            doomed.RemoveAll(d => d.due <= time);
            foreach (var d in due) Remove(d.target);
            LoadPending();
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj != null && !obj.destroyed) doomed.Add((obj, time + delay));
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)obj;
            objects.Remove(gameObject);
            foreach (var c in gameObject.components) c.destroyed = true;
            foreach (var child in objects.ToArray())
                if (child.transform.parent == gameObject.transform) Remove(child);
        }

        static void LoadPending()
        {
            var name = pendingScene;
            pendingScene = null;
            if (name == null) return;
            if (!scenes.TryGetValue(name, out var build))
            {
                Console.WriteLine($"Scene '{name}' is not registered, so it can't be loaded");
                return;
            }
            foreach (var o in objects.ToArray()) Remove(o);
            doomed.Clear();
            Physics2D.touching.Clear();
            sceneName = name;
            building = true;
            try { build(); }
            finally { building = false; }
            Wake();
            foreach (var behaviour in Running(null)) Message(behaviour, null);
        }

        /// <summary>Awake for every behaviour whose object is active in the scene and that has not had it.</summary>
        internal static void Wake()
        {
            if (building) return;
            foreach (var o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (var c in o.components.ToArray())
                        if (c is MonoBehaviour b && !b.awake)
                        {
                            b.awake = true;
                            Send(b, "Awake");
                        }
        }

        /// <summary>The enabled, awake behaviours of active scene objects: all of them, or one object's.</summary>
        internal static IEnumerable<MonoBehaviour> Running(GameObject only)
        {
            foreach (var o in only == null ? objects.ToArray() : new[] { only })
                foreach (var c in o.components.ToArray())
                    if (c is MonoBehaviour b && b.awake && b.enabled && !b.destroyed && !o.destroyed && o.activeInHierarchy)
                        yield return b;
        }

        /// <summary>Sends a message (none for null), with Start first if the behaviour has not had it yet.</summary>
        internal static void Message(MonoBehaviour behaviour, string name, params object[] args)
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            if (name != null) Send(behaviour, name, args);
        }

        static void Send(MonoBehaviour behaviour, string name, params object[] args)
        {
            var type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(behaviour, args); }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} (in {type.Name}.{name})");
            }
        }
    }
}
