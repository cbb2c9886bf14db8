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
