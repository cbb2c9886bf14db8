/*
 * Number formatting and URL escaping helpers.
 */
using System;
using System.Globalization;

namespace AssemblyCSharp
{
    public class DataUtils
    {
        public static string ToMoneyForm(long n)
        {
            // From 10^8 up, values are shown in units of 亿 with at most one decimal, so 123456789
            // gives "1.2亿". From 10^4 up they use 万, so 15000 gives "1.5万". Smaller and negative
            // values print unchanged.
            if (n >= 100000000)
                return (n / 100000000.0).ToString("0.#", CultureInfo.InvariantCulture) + "亿";
            if (n >= 10000)
                return (n / 10000.0).ToString("0.#", CultureInfo.InvariantCulture) + "万";
            return n.ToString();
        }

        public static string UrlEncode(string s)
        {
            return Uri.EscapeDataString(s);
        }
    }
}
