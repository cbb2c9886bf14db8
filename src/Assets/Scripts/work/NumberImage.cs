/*
 * Draws a number plus a suffix as one sprite per character, each sprite named prefix plus that
 * character.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class NumberImage : MonoBehaviour
    {
        public int _depth;
        public int numWidth = 10;
        public string prefix = "";

        public void setNum(long n, string suffix)
        {
            // Clears the sprites from any earlier call before drawing.
            foreach (Transform t in transform)
                Destroy(t.gameObject);
            string s = n + suffix;
            // Characters are right-aligned so the last one sits at x 0; for "42" with numWidth 10,
            // '4' goes to -10 and '2' to 0.
            for (int i = 0; i < s.Length; i++)
                UICreate.createUISprite(gameObject, prefix + s[i], (i - s.Length + 1) * numWidth, 0).depth = _depth;
        }

        public void setLocation(float x, float y, float z)
        {
            transform.localPosition = new Vector3(x, y, z);
        }
    }
}
