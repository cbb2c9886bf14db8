/// <summary>
/// Holds the current SDK platform, which defaults to the enum's first member.
/// </summary>
public class SDKPlatform
{
    public static SDKPlatformType CUR_PLATFORM;
}
