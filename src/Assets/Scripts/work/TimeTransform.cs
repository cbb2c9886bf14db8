/*
 * Time formatter, created on first use.
 */
namespace AssemblyCSharp
{
    public class TimeTransform
    {
        private static TimeTransform instance;

        public static TimeTransform getInstance()
        {
            if (instance == null)
                instance = new TimeTransform();
            return instance;
        }

        public string transSeconds6(int s)
        {
            // 3725 gives 01:02:05. Hours are not wrapped, so 90000 gives 25:00:00.
            return string.Format("{0:D2}:{1:D2}:{2:D2}", s / 3600, s / 60 % 60, s % 60);
        }
    }
}
