namespace AssemblyCSharp
{
    public class ServerConfig
    {
        public static int market = 1;
        public static string sign = "s1";
        public static string center_server = "127.0.0.1:8780";
        public static string serverName = "1 区";
        public static int serverId = 1;
        public static string userID = "user_10001";
    }
}
