/*
 * Sprite that passes the OnClick message to onClick with its game object, when a handler is set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class CustomInlayButton : UISprite
    {
        public UIEventListener.VoidDelegate onClick;

        void OnClick()
        {
            if (onClick != null)
                onClick(gameObject);
        }
    }
}
