/*
 * Gives the current scene id as a string, read from PlayerData on each access.
 */
namespace AssemblyCSharp
{
    public class MapConfig
    {
        public static string currSceneId
        {
            get { return PlayerData.getInstance().data.sceneId.ToString(); }
        }
    }
}
