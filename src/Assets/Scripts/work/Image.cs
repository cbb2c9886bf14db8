/*
 * SimpleBg subclass with depth and position setters and a click handler. OnClick reaches onClick
 * only when enable is set, and enable starts false.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class Image : SimpleBg
    {
        public UIEventListener.VoidDelegate onClick;
        public bool enable;

        public void setDepth(int d)
        {
            depth = d;
        }

        public void setLocation(float x, float y, float z)
        {
            transform.localPosition = new Vector3(x, y, z);
        }

        void OnClick()
        {
            if (enable && onClick != null)
                onClick(gameObject);
        }
    }
}
