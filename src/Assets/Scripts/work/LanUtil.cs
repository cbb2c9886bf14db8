/*
 * Looks up display text by id in the language config and falls back to the id itself, so a missing
 * entry shows "105452" instead of failing.
 */
namespace AssemblyCSharp
{
    public class LanUtil
    {
        public static string getValue(int id)
        {
            return getValue(id.ToString());
        }

        public static string getValue(string id)
        {
            object text;
            return ConfigManager.getInstance().getMiniJson("language").TryGetValue(id, out text) ? text.ToString() : id;
        }

        public static string StringProfile(params string[] strs)
        {
            return string.Concat(strs);
        }
    }
}
