/*
 * Holds one static flag, isShowIconState, which starts as true.
 */
namespace AssemblyCSharp
{
    public class MainPanel
    {
        public static bool isShowIconState = true;
    }
}
