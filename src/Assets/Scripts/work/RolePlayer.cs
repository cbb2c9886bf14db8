using UnityEngine;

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
            if (avatar == null)
            {
                avatar = new GameObject(data.roleId.ToString());
                new GameObject("body").transform.parent = avatar.transform;
                new GameObject("weapon").transform.parent = avatar.transform;
            }
            avatar.transform.parent = GameObject.Find("Thing").transform;
            ThingUtil.addThing(data.roleId, this);
        }
    }
}
