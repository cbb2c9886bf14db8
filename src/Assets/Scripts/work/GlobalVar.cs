/*
 * Shared static state: a server tick, the hooking flag that HookControl sets, and a screen height
 * that starts at 640.
 */
namespace AssemblyCSharp
{
    public class GlobalVar
    {
        public static long server_tick;
        public static bool hooking;
        public static int fullScreenHeight = 640;
    }
}
