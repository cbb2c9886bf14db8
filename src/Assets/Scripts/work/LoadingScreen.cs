/*
 * Holds one static flag, isChangeScene, which is false until set.
 */
namespace AssemblyCSharp
{
    public class LoadingScreen
    {
        public static bool isChangeScene;
    }
}
