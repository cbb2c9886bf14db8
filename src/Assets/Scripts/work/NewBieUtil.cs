namespace AssemblyCSharp
{
    public class NewBieUtil
    {
        public static void checkFighting()
        {
        }
    }
}
