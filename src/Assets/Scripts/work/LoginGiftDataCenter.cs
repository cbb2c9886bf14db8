/*
 * Static day counters. HasNextDayGifts is true while loginDays is below giftDays, as with 3 of 7.
 */
namespace AssemblyCSharp
{
    public class LoginGiftDataCenter
    {
        public static int loginDays;
        public static int giftDays;

        public static bool HasNextDayGifts()
        {
            return loginDays < giftDays;
        }
    }
}
