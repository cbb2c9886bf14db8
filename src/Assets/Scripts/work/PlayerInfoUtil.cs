/*
 * Formats a level as a short label; 12 becomes "Lv12".
 */
namespace AssemblyCSharp
{
    public class PlayerInfoUtil
    {
        public static string ChangeLvl(int lvl)
        {
            return "Lv" + lvl;
        }
    }
}
