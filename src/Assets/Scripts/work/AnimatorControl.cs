// Stand-in: the engine stand-in has no Animator, so the action is only kept.
using UnityEngine;

namespace AssemblyCSharp
{
    public class AnimatorControl
    {
        private GameObject go;
        public int action;
        public int layer;
        public bool loop;

        public AnimatorControl(GameObject go)
        {
            this.go = go;
        }

        public void SetAction(int action, int layer, bool loop)
        {
            this.action = action;
            this.layer = layer;
            this.loop = loop;
        }
    }
}
