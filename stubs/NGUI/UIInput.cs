// NGUI replacement: UIInput
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public UILabel label;
    public int characterLimit;
    public OnValidate onValidate;
    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            if (label != null)
                label.text = mValue;
        }
    }

    public void Insert(string text)
    {
        foreach (char ch in text)
        {
            if (characterLimit > 0 && mValue.Length >= characterLimit)
                return;
            char c = onValidate != null ? onValidate(mValue, mValue.Length, ch) : ch;
            if (c != 0)
                value = mValue + c;
        }
    }
}
