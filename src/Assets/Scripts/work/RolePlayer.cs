/*
 * Single role player, created on first use. setData stores the role data and places its avatar
 * under roleId, and route holds the target that WorldMapUtil.moveTo sets.
 */
namespace AssemblyCSharp
{
    public class RolePlayer : ThingPlayer
    {
        public const string FIGHT = "fight";
        private static RolePlayer instance;
        public RoleData roleData;
        public AutoRouteVO route;

        public static RolePlayer getInstance()
        {
            if (instance == null)
                instance = new RolePlayer();
            return instance;
        }

        public void setData(RoleData data)
        {
            roleData = data;
            // Registers this player in ThingUtil under the role id, replacing any earlier entry
            // for that id.
            place(data.roleId);
        }
    }
}
