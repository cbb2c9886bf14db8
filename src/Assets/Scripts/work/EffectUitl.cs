// Stand-in: resetting shaders is the renderer's work, and the engine stand-in renders nothing.
using UnityEngine;

namespace AssemblyCSharp
{
    public class EffectUitl
    {
        public static void resetShader(Transform t, bool b)
        {
        }
    }
}
