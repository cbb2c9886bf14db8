// Stand-in for the Unity engine: Transform
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform mParent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        public Quaternion localRotation = Quaternion.identity;

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform Find(string name) { return find(name.Split('/'), 0, false); }
        public Transform FindChild(string name) { return Find(name); }
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public Transform parent
        {
            get { return mParent; }
            set
            {
                if ((object)mParent != null)
                    mParent.children.Remove(this);
                else
                    GameObject.roots.Remove(gameObject);
                mParent = value;
                if ((object)value != null)
                    value.children.Add(this);
                else
                    GameObject.roots.Add(gameObject);
            }
        }

        internal Transform find(string[] path, int i, bool activeOnly)
        {
            if (i == path.Length)
                return this;
            foreach (Transform c in children)
            {
                Transform t = c.name == path[i] && (!activeOnly || c.gameObject.activeSelf) ? c.find(path, i + 1, activeOnly) : null;
                if ((object)t != null)
                    return t;
            }
            return null;
        }

        public Vector3 position
        {
            // Only the parent's position is added here, while parent rotation and scale are
            // ignored, whereas Unity transforms the local position through the parent's full
            // matrix.
            get { return (object)mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = (object)mParent == null ? value : value - mParent.position; }
        }
    }
}
