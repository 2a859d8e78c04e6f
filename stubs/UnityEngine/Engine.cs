// Stand-in for the Unity engine: the loaded scene, the frame loop, time, input, random numbers,
// scene loading and the log. The start (play/) registers how each scene is built and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Invocation
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public double due;
            public readonly float rate;

            public Invocation(MonoBehaviour owner, string method, double due, float rate)
            {
                this.owner = owner;
                this.method = method;
                this.due = due;
                this.rate = rate;
            }
        }

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        private static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static AsyncOperation pending;
        internal static double time;

        public static string SceneName { get; private set; }
        public static bool HasQuit { get; internal set; }

        /// <summary>The objects of the loaded scene, active or not, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Starts a new run on the named scene, as a player does on launch.</summary>
        public static void Boot(string scene)
        {
            HasQuit = false;
            Time.timeScale = 1;
            time = 0;
            pending = null;
            Input.buttonHeld = false;
            Input.EndFrame();
            Open(scene);
        }

        internal static void Request(string scene, AsyncOperation operation)
        {
            if (!scenes.ContainsKey(scene)) throw new ArgumentException("no scene named " + scene + " is in the build");
            operation.scene = scene;
            pending = operation;
        }

        private static void Open(string scene)
        {
            objects.Clear();
            doomed.Clear();
            invokes.Clear();
            routines.Clear();
            SceneName = scene;
            scenes[scene]();
        }

        /// <summary>One frame: button clicks, Start and Update, invokes, coroutines, destroys, scene change.</summary>
        public static void Step()
        {
            time += Time.deltaTime;
            if (Input.GetMouseButtonUp(0))
            {
                var button = objects.Where(o => o.activeInHierarchy && o.transform.Covers(Input.mousePosition))
                    .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled);
                if (button != null) Guard(button.onClick.Invoke);
            }
            var behaviours = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
                Call(behaviour, "Update");
            foreach (var invocation in invokes.ToList())
            {
                while (invokes.Contains(invocation) && invocation.due <= time + 1e-4)
                {
                    invocation.due += invocation.rate;
                    Call(invocation.owner, invocation.method);
                }
            }
            var waiting = routines;
            routines = new List<(MonoBehaviour, IEnumerator)>();
            foreach (var (owner, routine) in waiting)
                if (objects.Contains(owner.gameObject)) Resume(owner, routine);
            if (doomed.Count > 0)
            {
                objects.RemoveAll(o => doomed.Any(d => o.transform.Under(d.transform)));
                invokes.RemoveAll(i => !objects.Contains(i.owner.gameObject));
                doomed.Clear();
            }
            Input.EndFrame();
            if (pending != null && pending.allowSceneActivation)
            {
                var scene = pending.scene;
                pending = null;
                Open(scene);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            Guard(() =>
            {
                if (routine.MoveNext()) routines.Add((owner, routine));
            });
        }

        private static void Call(MonoBehaviour behaviour, string method)
        {
            var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (found != null) Guard(() => found.Invoke(behaviour, null));
        }

        /// <summary>A script's exception goes to the log and the frame goes on, as in a player.</summary>
        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Log((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString());
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>Frames come at 60 a second, as on a display's refresh.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>An int from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Input
    {
        private static bool heldLastFrame;

        public static Vector3 mousePosition { get; set; }

        /// <summary>Whether the left button is down in this frame; the start sets it.</summary>
        public static bool buttonHeld { get; set; }

        public static bool GetMouseButton(int button) => button == 0 && buttonHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && buttonHeld && !heldLastFrame;
        public static bool GetMouseButtonUp(int button) => button == 0 && !buttonHeld && heldLastFrame;

        internal static void EndFrame() => heldLastFrame = buttonHeld;
    }

    public static class Application
    {
        /// <summary>Replaces the loaded scene by the named one at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.Request(name, new AsyncOperation());

        public static void Quit() => Engine.HasQuit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress => 0.9f;
        public bool allowSceneActivation { get; set; } = true;
    }

    public class WaitForEndOfFrame { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The stand-in loads at once, so progress is 0.9 until activation is allowed.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            Engine.Request(sceneName, operation);
            return operation;
        }
    }
}
