/// <summary>
/// Static leader, enrollment and team-name state shared across the Peak windows.
/// </summary>
public class PeakVSData
{
    public static bool isLeader;
    public static string teamName;
    public static bool isEnroll;
}
