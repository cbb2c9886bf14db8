/*
 * Static server and account settings shared across the process, with a default server name and
 * user id.
 */
namespace AssemblyCSharp
{
    public class ServerConfig
    {
        public static int market;
        public static string sign;
        public static string center_server;
        public static string serverName = "1 区";
        public static int serverId;
        public static string userID = "user_10001";
    }
}
