/// <summary>
/// Parses space-separated SDK messages: "login &lt;id&gt;" stores the id as openId, "logout" clears
/// it, and any other command is ignored.
/// </summary>
public class SDKMessageHandle
{
    public static void HandleMessage(string msg)
    {
        string[] args = msg.Split(' ');
        switch (args[0])
        {
            case "login":
                SDKInterface.openId = args[1];
                break;
            case "logout":
                SDKInterface.openId = "";
                break;
        }
    }
}
