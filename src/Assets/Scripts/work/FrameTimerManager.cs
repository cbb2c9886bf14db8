/*
 * Frame-counted timers. Each named manager is a persistent game object whose Update counts every
 * registered timer down one per frame and runs its callback when it reaches zero. getInstance
 * creates a manager for a name on demand, and remove drops every timer registered with the given
 * callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FrameTimerManager : MonoBehaviour
    {
        private class Timer
        {
            public int frames, left, count;
            public System.Action callback;
        }

        private static Dictionary<string, FrameTimerManager> managers = new Dictionary<string, FrameTimerManager>();
        private List<Timer> timers = new List<Timer>();

        public static FrameTimerManager getInstance(string name = "default")
        {
            FrameTimerManager manager;
            // Under Unity's overloaded null check a destroyed manager compares equal to null, so
            // it is replaced instead of returned.
            if (!managers.TryGetValue(name, out manager) || manager == null)
            {
                GameObject go = new GameObject("FrameTimerManager");
                DontDestroyOnLoad(go);
                managers[name] = manager = go.AddComponent<FrameTimerManager>();
            }
            return manager;
        }

        public void add(int frames, int count, System.Action callback, object param = null, int type = 0)
        {
            Timer timer = new Timer();
            // Frames 1 fires on every Update, and frames 3 fires on every third.
            timer.frames = timer.left = frames;
            // Count drops by one on each firing and the timer is removed at zero, so count 2 fires
            // twice. A count of zero or below never reaches zero and repeats without end.
            timer.count = count;
            timer.callback = callback;
            timers.Add(timer);
        }

        public void remove(System.Action callback)
        {
            timers.RemoveAll(delegate(Timer t) { return t.callback == callback; });
        }

        void Update()
        {
            // Looping over a copy lets callbacks add or remove timers. The Contains check skips
            // timers removed earlier in the same frame.
            foreach (Timer timer in timers.ToArray())
            {
                if (!timers.Contains(timer) || --timer.left > 0)
                    continue;
                timer.left = timer.frames;
                if (--timer.count == 0)
                    timers.Remove(timer);
                timer.callback();
            }
        }
    }
}
