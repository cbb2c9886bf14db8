// Stand-in for the Unity engine: the player loop the host runs (it logs what a behaviour throws and goes on, as Unity does), Time, Input
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        static bool live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        public static void RunFrame()
        {
            Input.begin();
            behaviours = behaviours.FindAll(delegate(MonoBehaviour b) { return b; });
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list)
                if (!b.started && live(b))
                {
                    b.started = true;
                    run(b, "Start");
                }
            // FixedUpdate runs exactly once per frame, after every Update, whereas Unity runs it
            // on a fixed timestep before Update, sometimes several times or not at all in a frame.
            foreach (string step in new string[] { "Update", "FixedUpdate" })
                foreach (MonoBehaviour b in list)
                    if (b.started && live(b))
                        run(b, step);
            foreach (Invocation v in invokes.ToArray())
            {
                if (!invokes.Contains(v))
                    continue;
                if (!v.target)
                    invokes.Remove(v);
                else if (v.due <= Time.time + 0.001f)
                {
                    if (v.rate > 0)
                        v.due += v.rate;
                    else
                        invokes.Remove(v);
                    run(v.target, v.method);
                }
            }
            Input.end();
            Time.frameCount++;
        }

        public static void Reset()
        {
            foreach (GameObject go in GameObject.roots.ToArray())
                Object.Destroy(go);
            behaviours.Clear();
            invokes.Clear();
            Input.begin();
            Input.end();
            Time.frameCount = 0;
            AndroidJavaObject.calls.Clear();
        }

        static void run(Component c, string name)
        {
            try
            {
                call(c, name, null);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void call(Component c, string name, object arg)
        {
            string key = c.GetType().FullName + "/" + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (System.Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                    foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (x.Name == name && x.GetParameters().Length <= 1)
                            m = x;
                methods[key] = m;
            }
            if (m != null)
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { arg }, null);
        }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        public static float time { get { return frameCount / 10f; } }
        /// <summary>
        /// Time is a fixed 0.1 seconds per frame here, for example frame 25 gives time 2.5, whereas
        /// Unity measures real elapsed time.
        /// </summary>
        public static float deltaTime { get { return 0.1f; } }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Home = 278, Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public static class Input
    {
        static List<KeyCode> keys = new List<KeyCode>(), nextKeys = new List<KeyCode>();

        public static void PressKey(KeyCode key) { nextKeys.Add(key); }
        public static void PressMouseButton(int button) { nextKeys.Add(KeyCode.Mouse0 + button); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// GetKey behaves like GetKeyDown here and is true only in the single frame after the
        /// press, whereas Unity reports it true for as long as the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetMouseButton(int button) { return keys.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return keys.Contains(KeyCode.Mouse0 + button); }
        internal static void begin() { keys = nextKeys; nextKeys = new List<KeyCode>(); }
        internal static void end() { keys.Clear(); }
    }
}
