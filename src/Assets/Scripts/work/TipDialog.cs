/*
 * Reports whether a TipDialog has woken and not been destroyed, using Unity's object-to-bool
 * conversion.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class TipDialog : MonoBehaviour
    {
        private static TipDialog instance;

        void Awake()
        {
            instance = this;
        }

        public static bool IsOpen()
        {
            return instance;
        }
    }
}
