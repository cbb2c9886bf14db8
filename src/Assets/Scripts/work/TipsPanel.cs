/*
 * Tip window under UIRoot, created on first use. Awake builds a background, a collider so the
 * panel gets clicks, and title and text labels, and ShowWindow reuses them for each tip.
 * ShowWindow activates and places the panel, sizes it and sets whether a click closes it.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class TipsPanel : MonoBehaviour
    {
        private static TipsPanel instance;
        private UISprite bg;
        private UILabel title;
        private UILabel text;
        private bool closeOnClick;

        public static TipsPanel getInstance()
        {
            if (instance == null)
                instance = UICreate.create<TipsPanel>(GameObject.Find("UIRoot"), 0, 0);
            return instance;
        }

        void Awake()
        {
            bg = UICreate.createUISprite(gameObject, "tipsBg");
            // Without this collider the panel would not receive OnClick.
            gameObject.AddComponent<BoxCollider>();
            title = UICreate.createLabel(gameObject, "");
            title.name = "title";
            text = UICreate.createLabel(gameObject, "");
            text.name = "text";
        }

        public void ShowWindow(string text, string title, int w, int h, int fontSize, int x, int y, bool closeOnClick)
        {
            gameObject.SetActive(true);
            transform.localPosition = new Vector3(x, y, 0);
            bg.SetDimensions(w, h);
            this.title.text = title;
            // The title sits 20 below the top edge, so a height of 300 puts it at y 130.
            this.title.transform.localPosition = new Vector3(0, h / 2 - 20, 0);
            this.text.text = text;
            this.text.fontSize = fontSize;
            // Leaves room for margins and the title, so a 400x300 tip gets a 380x240 text box.
            this.text.SetDimensions(w - 20, h - 60);
            this.closeOnClick = closeOnClick;
        }

        void OnClick()
        {
            // Hides rather than destroys, so getInstance keeps returning the same panel.
            if (closeOnClick)
                gameObject.SetActive(false);
        }
    }
}
