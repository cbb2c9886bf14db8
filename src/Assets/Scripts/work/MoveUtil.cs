/*
 * Movement is allowed only while the player's hp is above zero.
 */
namespace AssemblyCSharp
{
    public class MoveUtil
    {
        public static bool canMove()
        {
            return PlayerData.getInstance().data.hp > 0;
        }
    }
}
