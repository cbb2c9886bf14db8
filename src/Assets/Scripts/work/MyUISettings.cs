/*
 * Holds two shared atlases, named atlas2 and atlas3, made on first use of the class.
 */
namespace AssemblyCSharp
{
    public class MyUISettings
    {
        public static UIAtlas atlas2 = new UIAtlas { name = "atlas2" };
        public static UIAtlas atlas3 = new UIAtlas { name = "atlas3" };
    }
}
