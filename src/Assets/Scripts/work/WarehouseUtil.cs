/*
 * Tells whether the player's level has reached 30, checked at each read.
 */
namespace AssemblyCSharp
{
    public class WarehouseUtil
    {
        public static bool isReachLvl
        {
            get { return PlayerData.getInstance().data.lvl >= 30; }
        }
    }
}
