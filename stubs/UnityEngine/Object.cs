// Stand-in for the Unity engine: Object, Destroy, Instantiate
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool keep;
        string objName;

        public virtual string name { get { return objName; } set { objName = value; } }
        static bool alive(Object o) { return (object)o != null && !o.destroyed; }
        public static implicit operator bool(Object o) { return alive(o); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static void DontDestroyOnLoad(Object target) { target.keep = true; }

        public static bool operator ==(Object a, Object b)
        {
            if (!alive(a) || !alive(b))
                return alive(a) == alive(b);
            return (object)a == (object)b;
        }

        /// <summary>
        /// Destruction takes effect at once in this stub, so the object reads as dead in the same
        /// frame, while Unity delays destruction until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!alive(obj) || obj is Transform)
                return;
            GameObject go = obj as GameObject;
            if ((object)go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour)
                    PlayerLoop.call(c, "OnDestroy", null);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            if ((object)go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            else
                GameObject.roots.Remove(go);
            kill(go);
        }

        static void kill(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && c)
                    PlayerLoop.call(c, "OnDestroy", null);
            foreach (Transform t in go.transform)
                kill(t.gameObject);
            foreach (Component c in go.components)
                c.destroyed = true;
            go.destroyed = true;
        }

        /// <summary>
        /// This stub only clones GameObjects, and passing a component throws on the cast, whereas
        /// Unity's Instantiate copies any Object.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            List<Component> made = new List<Component>();
            GameObject copy = clone((GameObject)original, made);
            copy.name = original.name + "(Clone)";
            foreach (Component c in made)
                if (c is MonoBehaviour)
                    PlayerLoop.call(c, "Awake", null);
            return copy;
        }

        static GameObject clone(GameObject src, List<Component> made)
        {
            GameObject go = new GameObject(src.name);
            go.SetActive(src.activeSelf);
            Transform a = src.transform, b = go.transform;
            b.localPosition = a.localPosition;
            b.localScale = a.localScale;
            b.localRotation = a.localRotation;
            b.localEulerAngles = a.localEulerAngles;
            foreach (Component c in src.components)
                if (!(c is Transform))
                {
                    Component n = (Component)c.MemberwiseClone();
                    if (n is MonoBehaviour)
                        ((MonoBehaviour)n).started = false;
                    go.attach(n);
                    made.Add(n);
                }
            foreach (Transform t in a)
                clone(t.gameObject, made).transform.parent = b;
            return go;
        }
    }
}
