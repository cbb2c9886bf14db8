/*
 * Loads a word list from the filterWords config resource once, one entry per non-empty line. Text
 * counts as invalid when any listed word occurs in it.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FilterText
    {
        private static FilterText instance;
        private string[] words;

        public static FilterText GetInstance()
        {
            if (instance == null)
            {
                instance = new FilterText();
                instance.words = Resources.Load<TextAsset>("config/filterWords").text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
            return instance;
        }

        public bool IsInvalid(string text, bool isName)
        {
            // Contains is an ordinal, case-sensitive substring test, so "abc" matches inside
            // "xabcx"; an empty list accepts all text.
            foreach (string word in words)
                if (text.Contains(word))
                    return true;
            return false;
        }
    }
}
