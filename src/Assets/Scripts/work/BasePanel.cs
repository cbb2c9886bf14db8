/*
 * Base for UI panels: Unity's Start and OnDestroy messages are forwarded to the OnStart and
 * dispose hooks that subclasses override.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class BasePanel : MonoBehaviour
    {
        void Start()
        {
            OnStart();
        }

        void OnDestroy()
        {
            dispose();
        }

        protected virtual void OnStart()
        {
        }

        public virtual void dispose()
        {
        }
    }
}
