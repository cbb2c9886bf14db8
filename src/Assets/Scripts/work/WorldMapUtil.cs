/*
 * Auto-route target data, and moveTo, which only stores the route on the role player and moves
 * nothing itself.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class AutoRouteVO
    {
        public int sceneId;
        public long thingId;
        public Vector2 absolute;
        public string action;
    }

    public class WorldMapUtil
    {
        public static AutoRouteVO endPoint;

        public static void moveTo(AutoRouteVO route)
        {
            RolePlayer.getInstance().route = route;
        }
    }
}
