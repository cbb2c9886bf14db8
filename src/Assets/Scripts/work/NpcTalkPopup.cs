/*
 * Popup that registers itself as the static instance on wake and destroys its own object when
 * clicked.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class NpcTalkPopup : MonoBehaviour
    {
        public static NpcTalkPopup instance;

        void Awake()
        {
            instance = this;
        }

        public void Click(GameObject go)
        {
            Destroy(gameObject);
        }
    }
}
