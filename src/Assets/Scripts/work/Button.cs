/*
 * Label button: the OnClick message reaches onClick with this game object only while enable is
 * true, and getText and setText need label assigned.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class Button : MonoBehaviour
    {
        public UIEventListener.VoidDelegate onClick;
        public bool enable = true;
        public UILabel label;

        public string getText()
        {
            return label.text;
        }

        public void setText(string text)
        {
            label.text = text;
        }

        void OnClick()
        {
            if (enable && onClick != null)
                onClick(gameObject);
        }
    }
}
