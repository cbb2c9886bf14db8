namespace AssemblyCSharp
{
    public class LoginGiftDataCenter
    {
        public static int loginDays = 1;
        public static int giftDays = 7;

        public static bool HasNextDayGifts()
        {
            return loginDays < giftDays;
        }
    }
}
