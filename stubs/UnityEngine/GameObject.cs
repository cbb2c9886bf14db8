// Stand-in for the Unity engine: GameObject
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        Transform tr = new Transform();
        bool active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) { this.name = name; attach(tr); roots.Add(this); }
        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && ((object)tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Animation animation
        {
            // When no Animation exists, this stub adds one and returns it, unlike Unity's legacy
            // property, which returns null.
            get { return GetComponent<Animation>() ?? AddComponent<Animation>(); }
        }

        internal void attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour)
                PlayerLoop.behaviours.Add((MonoBehaviour)c);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            attach(c);
            // Awake runs here even when the object is inactive, whereas Unity defers Awake until
            // the object is first activated.
            if (c is MonoBehaviour)
                PlayerLoop.call(c, "Awake", null);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            List<T> list = new List<T>();
            collect(list, includeInactive);
            return list.ToArray();
        }

        void collect<T>(List<T> list, bool includeInactive) where T : Component
        {
            if (!includeInactive && !active)
                return;
            foreach (Component c in components)
                if (c is T)
                    list.Add((T)c);
            foreach (Transform t in tr.children)
                t.gameObject.collect(list, includeInactive);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour handles is silently ignored here, whereas Unity's
            // default SendMessage option logs an error.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && c)
                    PlayerLoop.call(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            List<GameObject> queue = new List<GameObject>(roots);
            for (int i = 0; i < queue.Count; i++)
            {
                GameObject go = queue[i];
                if (!go.active)
                    continue;
                Transform t = go.name == path[0] ? go.tr.find(path, 1, true) : null;
                if ((object)t != null)
                    return t.gameObject;
                foreach (Transform c in go.tr.children)
                    queue.Add(c.gameObject);
            }
            return null;
        }
    }
}
