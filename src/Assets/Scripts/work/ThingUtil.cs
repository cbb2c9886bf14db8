/*
 * Static registry of things by id. Adding under an existing id replaces the earlier entry, and a
 * lookup of an unknown id gives null.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class ThingUtil
    {
        private static Dictionary<long, ThingPlayer> things = new Dictionary<long, ThingPlayer>();

        public static void addThing(long id, ThingPlayer thing)
        {
            things[id] = thing;
        }

        public static ThingPlayer getThingById(long id)
        {
            ThingPlayer thing;
            things.TryGetValue(id, out thing);
            return thing;
        }
    }
}
