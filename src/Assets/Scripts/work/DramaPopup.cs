/*
 * Creates a popup under UIRoot for an id and keeps it in the static instance. On its first Update
 * the popup destroys itself and then calls onPlayEnd, so a handler must be attached before the
 * next frame.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class DramaPopup : MonoBehaviour
    {
        public static DramaPopup instance;
        public UIEventListener.VoidDelegate onPlayEnd;
        public string id;

        public static void play(string id)
        {
            instance = UICreate.create<DramaPopup>(GameObject.Find("UIRoot"), 0, 0);
            instance.id = id;
        }

        void Update()
        {
            Destroy(gameObject);
            if (onPlayEnd != null)
                onPlayEnd(gameObject);
        }
    }
}
