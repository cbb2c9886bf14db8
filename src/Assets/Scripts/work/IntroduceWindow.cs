/*
 * One reusable text window under UIRoot. The first getInstance builds a 500 by 300 window with a
 * label and hides it. Every call replaces the label text, and show makes the window visible.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class IntroduceWindow : Window
    {
        private static IntroduceWindow instance;
        private UILabel label;

        public static IntroduceWindow getInstance(string text)
        {
            if (instance == null)
            {
                instance = UICreate.create<IntroduceWindow>(GameObject.Find("UIRoot"), 0, 0);
                instance.setSize(500, 300);
                instance.label = UICreate.createNormalLabel(instance.content, "", 30, -40, 440, 240, 20);
                instance.gameObject.SetActive(false);
            }
            instance.label.text = text;
            return instance;
        }

        public void show()
        {
            gameObject.SetActive(true);
        }
    }
}
