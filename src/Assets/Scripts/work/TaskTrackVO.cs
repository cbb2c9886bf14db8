/*
 * Converts HTML font colour tags to NGUI colour codes; <font color='#ff0000'>Go</font> becomes
 * [ff0000]Go[-].
 */
using System.Text.RegularExpressions;

namespace AssemblyCSharp
{
    public class TaskTrackVO
    {
        public string trackText;

        public TaskTrackVO(string desc)
        {
            trackText = Regex.Replace(desc, "<font color='#(\\w{6})'>(.*?)</font>", "[$1]$2[-]");
        }
    }
}
