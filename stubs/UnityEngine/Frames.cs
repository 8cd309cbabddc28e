// Stand-in for the part of the Unity engine that drives scripts: the frame loop (Start once, then Update), the calls
// that Invoke and Destroy(obj, t) put off, Awake/OnEnable/OnDisable as objects become active, Unity's messages found
// by name, and Time. The host and the tests call Frames.Run where Unity would run frames. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Frames
    {
        static readonly List<(float at, Action call)> pending = new List<(float, Action)>();

        // Runs frames of the given length in unscaled seconds; Time.timeScale scales the game's time.
        public static void Run(int count = 1, float seconds = 0.02f)
        {
            for (int i = 0; i < count; i++)
            {
                Time.unscaledDeltaTime = seconds;
                Time.deltaTime = seconds * Time.timeScale;
                var live = Behaviours().ToList();
                foreach (var mb in live)
                    if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
                foreach (var mb in live)
                    if (mb.started && Runs(mb)) Call(mb, "Update");
                Time.time += Time.deltaTime;
                Time.timeSinceLevelLoad += Time.deltaTime;
                Time.unscaledTime += seconds;
                foreach (var due in pending.Where(p => p.at <= Time.time).ToList())
                {
                    pending.Remove(due);
                    due.call();
                }
            }
        }

        // Calls a message (a button's handler, an animation event, OnTriggerEnter2D, ...) on every script of the
        // object that declares it, as Unity would.
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (var mb in target.components.OfType<MonoBehaviour>().ToList()) Call(mb, message, args);
        }

        // Empties the scene, PlayerPrefs, the scene asked for and Time, as a fresh start of the game.
        public static void Reset()
        {
            foreach (var g in GameObject.all)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            GameObject.all.Clear();
            pending.Clear();
            Input.Touches.Clear();
            Input.Axes.Clear();
            Input.mousePosition = default(Vector3);
            PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.requested = null;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            GoogleMobileAds.Api.RewardBasedVideoAd.ResetInstance();
            GooglePlayGames.PlayGamesPlatform.ResetInstance();
            Time.timeScale = 1; Time.time = 0; Time.timeSinceLevelLoad = 0; Time.unscaledTime = 0;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>());
        }

        static bool Runs(MonoBehaviour mb) { return mb && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void Schedule(float delay, Action call) { pending.Add((Time.time + delay, call)); }

        // For Destroy and the outside services: a call at the end of the next frame, whatever the time scale.
        internal static void Later(Action call) { pending.Add((float.NegativeInfinity, call)); }
        internal static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || !mb) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb && mb.enabled) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(List<GameObject> objects, List<bool> before)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                bool now = objects[i].activeInHierarchy;
                if (now == before[i]) continue;
                foreach (var c in objects[i].components.ToList())
                {
                    if (now) Wake(c);
                    else if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Call(mb, "OnDisable");
                }
            }
        }

        internal static bool Call(object target, string method, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float unscaledDeltaTime { get; internal set; } = 0.02f;
        public static float fixedDeltaTime { get; } = 0.02f;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }
}
