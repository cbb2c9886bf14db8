using AssemblyCSharp;
using Proto;

public class MarryUtil
{
    public static Proto80101401 selfData;

    public static string getHubandSrc()
    {
        return "xianlv" + PlayerData.getInstance().data.career;
    }
}
