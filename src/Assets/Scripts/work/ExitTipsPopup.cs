/*
 * Lazily creates one exit-confirmation popup under UIRoot. show builds its background, its text
 * and two buttons from language entries: the first calls SDKInterface.Exit, and the second
 * destroys the popup.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class ExitTipsPopup : MonoBehaviour
    {
        public static ExitTipsPopup instance;

        public static ExitTipsPopup getInstance()
        {
            if (instance == null)
                instance = UICreate.create<ExitTipsPopup>(GameObject.Find("UIRoot"), 0, 0);
            return instance;
        }

        /// <summary>
        /// Each call adds another full set of widgets to the same object.
        /// </summary>
        public void show()
        {
            UICreate.createUISprite(gameObject, "alertBg").SetDimensions(400, 240);
            UICreate.createLabel(gameObject, LanUtil.getValue("105400"), 0, 40, 360, 120, 22);
            UICreate.createButton(gameObject, LanUtil.getValue("101300"), -90, -70).onClick = delegate { SDKInterface.Exit(); };
            UICreate.createButton(gameObject, LanUtil.getValue("100142"), 90, -70).onClick = delegate { Destroy(gameObject); };
        }
    }
}
