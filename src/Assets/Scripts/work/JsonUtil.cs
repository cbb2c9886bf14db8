/*
 * Reads values from nested dictionaries by a dot-separated path, so "a.b" looks up key b inside
 * the dictionary stored under a.
 */
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class JsonUtil
    {
        private static object find(Dictionary<string, object> dict, string path)
        {
            object value = dict;
            foreach (string key in path.Split('.'))
            {
                Dictionary<string, object> d = value as Dictionary<string, object>;
                // A missing key, or a value along the path that is not a dictionary, ends the
                // lookup with null. getInt then returns 0 and getString returns an empty string.
                if (d == null || !d.TryGetValue(key, out value))
                    return null;
            }
            return value;
        }

        public static int getInt(Dictionary<string, object> dict, string path)
        {
            object value = find(dict, path);
            // Convert.ToInt32 accepts boxed long or double values and rounds doubles; a
            // non-numeric string throws.
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public static string getString(Dictionary<string, object> dict, string path)
        {
            object value = find(dict, path);
            return value == null ? "" : value.ToString();
        }
    }
}
