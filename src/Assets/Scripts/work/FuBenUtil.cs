/*
 * Predicates that compare the current scene id from MapConfig with fixed id strings, each telling
 * whether the player is in one scene. The properties and the methods differ only in call syntax,
 * and all of them read PlayerData on every call.
 */
namespace AssemblyCSharp
{
    public class FuBenUtil
    {
        public static bool isInArea
        {
            get { return MapConfig.currSceneId == "60700"; }
        }

        public static bool isInXianYuZhengBa
        {
            get { return MapConfig.currSceneId == "60800"; }
        }

        public static bool isNewBieFuBen()
        {
            return MapConfig.currSceneId == "60100";
        }

        public static bool isTowardsWelkin()
        {
            return MapConfig.currSceneId == "60200";
        }

        public static bool isPeakPromot()
        {
            return MapConfig.currSceneId == "60501";
        }

        public static bool isPeakEliminate()
        {
            return MapConfig.currSceneId == "60502";
        }

        public static bool isWorldBossFuBen()
        {
            return MapConfig.currSceneId == "60600";
        }
    }
}
