/*
 * Confirmation alert under UIRoot with a text label and ok and cancel buttons built in Awake.
 * showWindow sets the text and the callbacks. Either button destroys the alert and then runs its
 * callback, and after that getInstance creates a new alert because Unity reports the destroyed one
 * as null.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class MyAlert : MonoBehaviour
    {
        public static bool cancelEnable;
        private static MyAlert instance;
        private UILabel label;
        private Button btnCancel;
        private System.Action onConfirm;
        private System.Action onCancel;

        public static MyAlert getInstance()
        {
            if (instance == null)
                instance = UICreate.create<MyAlert>(GameObject.Find("UIRoot"), 0, 0);
            return instance;
        }

        void Awake()
        {
            UICreate.createUISprite(gameObject, "alertBg").SetDimensions(400, 240);
            label = UICreate.createLabel(gameObject, "", 0, 40, 360, 120, 22);
            Button btnOk = UICreate.createButton(gameObject, "确 定", -90, -70);
            btnOk.name = "ok";
            btnOk.onClick = delegate { close(onConfirm); };
            btnCancel = UICreate.createButton(gameObject, "取 消", 90, -70);
            btnCancel.name = "cancel";
            btnCancel.onClick = delegate { close(onCancel); };
        }

        public void showWindow(string text, System.Action onConfirm, string title = "", System.Action onCancel = null)
        {
            label.text = text;
            this.onConfirm = onConfirm;
            this.onCancel = onCancel;
            // cancelEnable is a one-shot flag: it must be set before every showWindow that needs a
            // cancel button, because it is cleared straight after use.
            btnCancel.gameObject.SetActive(cancelEnable);
            cancelEnable = false;
        }

        private void close(System.Action call)
        {
            // Destroy finishes at the end of the frame, so the callback still runs after it.
            Destroy(gameObject);
            if (call != null)
                call();
        }
    }
}
