/*
 * Shows a label under UIRoot with a current value and a coloured change, and hides it two seconds
 * later. One lazily created instance is reused.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class ChangeFighting : MonoBehaviour
    {
        private static ChangeFighting instance;
        private UILabel label;

        public static ChangeFighting GetInstance()
        {
            if (instance == null)
                instance = UICreate.create<ChangeFighting>(GameObject.Find("UIRoot"), 0, 150);
            return instance;
        }

        void Awake()
        {
            label = UICreate.createLabel(gameObject, "", 0, 0, 300, 40, 26);
        }

        public void ShowChange(int cur, int add)
        {
            gameObject.SetActive(true);
            // A positive add gets a green "+"; zero or a negative add is red with its own sign, so
            // cur 100, add -5 ends in "100 [ff0000]-5".
            label.text = LanUtil.getValue(105452) + cur + (add > 0 ? " [00ff00]+" : " [ff0000]") + add;
            // Cancelling first restarts the timer, so repeated calls keep the label up until two
            // seconds after the last call.
            CancelInvoke("hide");
            Invoke("hide", 2f);
        }

        private void hide()
        {
            gameObject.SetActive(false);
        }
    }
}
