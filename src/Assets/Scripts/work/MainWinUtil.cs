/*
 * Shows or hides a named child of mainUI. mainUI must exist, but a missing child is ignored.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class MainWinUtil
    {
        public static float flashShowTime = 0.3f;
        public static float flashHideTime = 0.3f;

        public static void OpenFunction(string name, bool open)
        {
            Transform icon = GameObject.Find("mainUI").transform.Find(name);
            if (icon != null)
                icon.gameObject.SetActive(open);
        }
    }
}
