// Stand-in: the newbie guide that checks the fighting lies outside this code.
namespace AssemblyCSharp
{
    public class NewBieUtil
    {
        /// <summary>
        /// Empty body: calling it has no effect.
        /// </summary>
        public static void checkFighting()
        {
        }
    }
}
