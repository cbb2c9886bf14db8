/*
 * Base for world objects with an avatar. place builds the avatar once, named by id with body and
 * weapon children, puts it under the scene object "Thing", and registers this player in ThingUtil.
 */
using UnityEngine;
using AssemblyCSharp.server;

namespace AssemblyCSharp
{
    public class ThingPlayer
    {
        public GameObject avatar;
        public ThingData data;

        public void place(long id)
        {
            // Later calls reuse the avatar, so its name keeps the first id.
            if (avatar == null)
            {
                avatar = new GameObject(id.ToString());
                new GameObject("body").transform.parent = avatar.transform;
                new GameObject("weapon").transform.parent = avatar.transform;
            }
            avatar.transform.parent = GameObject.Find("Thing").transform;
            ThingUtil.addThing(id, this);
        }
    }
}
