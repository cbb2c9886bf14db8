// Stand-in for the Unity engine: Component, MonoBehaviour and small built-in components
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public Animation animation { get { return go.animation; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName = null)
        {
            PlayerLoop.invokes.RemoveAll(delegate(PlayerLoop.Invocation v) { return v.target == this && (methodName == null || v.method == methodName); });
        }

        public bool IsInvoking(string methodName = null)
        {
            return PlayerLoop.invokes.Exists(delegate(PlayerLoop.Invocation v) { return v.target == this && (methodName == null || v.method == methodName); });
        }
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// This stub's PlayClipAtPoint does nothing and creates nothing, whereas Unity creates a
        /// temporary AudioSource at the position and plays the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Animation : Behaviour
    {
        string playing;

        /// <summary>
        /// Play only records the name, so IsPlaying stays true until another Play call, with no
        /// clip length or time involved as in Unity.
        /// </summary>
        public void Play(string animation) { playing = animation; }
        public bool IsPlaying(string name) { return playing == name; }
    }
}
