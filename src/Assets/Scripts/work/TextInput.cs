/*
 * Keeps a UIInput's text within limits every frame: maxLines 1 drops newlines, and a positive
 * maxBytes cuts the text where its byte count passes the limit.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class TextInput : MonoBehaviour
    {
        public int maxLines;
        public int maxBytes;
        private UIInput input;

        void Awake()
        {
            input = GetComponent<UIInput>();
        }

        public void setText(string text)
        {
            input.label.text = text;
        }

        public string getText()
        {
            // Trims first, so a caller gets the limited text even before the next frame.
            Update();
            return input.value;
        }

        void Update()
        {
            string s = maxLines == 1 ? input.value.Replace("\n", "") : input.value;
            int bytes = 0;
            for (int i = 0; i < s.Length && maxBytes > 0; i++)
            {
                // Chars above 127 count as two bytes. With maxBytes 5, "ab" plus two such chars
                // counts 1, 2, 4, 6, so the first three chars are kept.
                bytes += s[i] > 127 ? 2 : 1;
                if (bytes > maxBytes)
                    s = s.Substring(0, i);
            }
            if (s != input.value)
                input.value = s;
        }
    }
}
