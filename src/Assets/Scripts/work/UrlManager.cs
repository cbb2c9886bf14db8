/*
 * Builds relative resource paths: ModelPath("role_1", "role") gives models/role/role_1.unity3d,
 * and ModuleAtlasPath("bag", "main", "png") gives atlas/bag/main.png.
 */
namespace AssemblyCSharp
{
    public class UrlManager
    {
        public static string GetImagesPath(string path)
        {
            return "images/" + path;
        }

        public static string ModelPath(string name, string folder)
        {
            return "models/" + folder + "/" + name + ".unity3d";
        }

        public static string ModuleAtlasPath(string module, string name, string ext)
        {
            return "atlas/" + module + "/" + name + "." + ext;
        }
    }
}
