/*
 * Toggle widget that Awake builds from a checkBox sprite, a collider for clicks, a hidden
 * checkmark sprite and a left-pivoted label. A click flips Selected, which keeps the mark's
 * visibility equal to the flag, and then reports the new state through onSelect. While gray is
 * set, clicks are ignored.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class CheckBox : MonoBehaviour
    {
        public System.Action<CheckBox, bool> onSelect;
        public System.Action callBack;
        public UILabel label;
        private GameObject mark;
        private bool selected;
        private bool gray;

        void Awake()
        {
            gameObject.AddComponent<UISprite>().spriteName = "checkBox";
            gameObject.AddComponent<BoxCollider>();
            mark = UICreate.createUISprite(gameObject, "checkMark").gameObject;
            mark.SetActive(false);
            label = UICreate.createLabel(gameObject, "", 20, 0, 200, 30);
            label.pivot = UIWidget.Pivot.Left;
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                mark.SetActive(value);
            }
        }

        /// <summary>
        /// Gray greys the label and blocks OnClick, but leaves Selected unchanged.
        /// </summary>
        public void SetGray(bool b)
        {
            gray = b;
            label.color = b ? new Color(0.5f, 0.5f, 0.5f) : Color.white;
        }

        public void setText(string text)
        {
            label.text = text;
            if (callBack != null)
                callBack();
        }

        public void SetTextSize(int w, int h)
        {
            label.SetDimensions(w, h);
        }

        void OnClick()
        {
            if (gray)
                return;
            // Going through the property rather than the field keeps the checkmark in step with
            // the state.
            Selected = !selected;
            if (onSelect != null)
                onSelect(this, selected);
        }
    }
}
