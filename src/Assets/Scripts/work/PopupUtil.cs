/*
 * Shared popup settings, and a helper that destroys each Window found on a direct child of UIRoot.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class PopupUtil
    {
        public static int z = 15;
        public static int openNum;

        public static void closeAllWin()
        {
            foreach (Transform t in GameObject.Find("UIRoot").transform)
            {
                Window window = t.GetComponent<Window>();
                if (window != null)
                    window.destroy();
            }
        }
    }
}
