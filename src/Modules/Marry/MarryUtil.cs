/*
 * Keeps the last marriage message and maps career 1 to the model name xianlv1.
 */
using AssemblyCSharp;
using Proto;

public class MarryUtil
{
    public static Proto80101401 selfData;

    public static string getHusbandSrc()
    {
        return "xianlv" + PlayerData.getInstance().data.career;
    }
}
