/*
 * Default 72x72 pack image size, and a helper that wraps an item id in a bare ToolVO.
 */
namespace AssemblyCSharp
{
    public class PackUtil
    {
        public static int packImageWidth = 72;
        public static int packImageHeight = 72;
    }

    public class MoreUtil
    {
        public static ToolVO PackVo(string itemId)
        {
            return new ToolVO { id = itemId };
        }
    }
}
