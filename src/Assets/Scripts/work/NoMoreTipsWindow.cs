/*
 * Confirmation popup with an optional "no more tips" checkbox. showPopup builds a new window on
 * each call with the given text and button captions. The checkbox appears only if boxShow was set
 * beforehand, and boxShow is cleared afterwards. Confirming with the box ticked records the key as
 * true in tipsDic2, and either button destroys the window before running its callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class NoMoreTipsWindow : MonoBehaviour
    {
        /// <summary>
        /// Only true is ever stored here, and showPopup itself does not read it.
        /// </summary>
        public static Dictionary<string, bool> tipsDic2 = new Dictionary<string, bool>();
        public static bool boxShow;
        private string key;
        private CheckBox box;
        private System.Action onConfirm;
        private System.Action onCancel;

        public static void showPopup(string key, string text, System.Action onConfirm, System.Action onCancel, string okText, string cancelText)
        {
            NoMoreTipsWindow win = UICreate.create<NoMoreTipsWindow>(GameObject.Find("UIRoot"), 0, 0);
            win.key = key;
            win.onConfirm = onConfirm;
            win.onCancel = onCancel;
            UICreate.createUISprite(win.gameObject, "alertBg").SetDimensions(400, 240);
            UICreate.createLabel(win.gameObject, text, 0, 50, 360, 100, 22);
            win.box = UICreate.createCheckBox(win.gameObject, "不再提示", -60, -20);
            win.box.name = "noMoreTips";
            // A hidden checkbox cannot be ticked, so its key is never recorded.
            win.box.gameObject.SetActive(boxShow);
            boxShow = false;
            Button btn = UICreate.createButton(win.gameObject, okText, -90, -80);
            btn.name = "ok";
            btn.onClick = win.onOk;
            btn = UICreate.createButton(win.gameObject, cancelText, 90, -80);
            btn.name = "cancel";
            btn.onClick = win.onNo;
        }

        private void onOk(GameObject go)
        {
            if (box.Selected)
                tipsDic2[key] = true;
            Destroy(gameObject);
            if (onConfirm != null)
                onConfirm();
        }

        private void onNo(GameObject go)
        {
            // Cancel never records the key, even with the box ticked.
            Destroy(gameObject);
            if (onCancel != null)
                onCancel();
        }
    }
}
