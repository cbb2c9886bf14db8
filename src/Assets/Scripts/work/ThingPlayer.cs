using UnityEngine;

namespace AssemblyCSharp
{
    public class ThingPlayer
    {
        public GameObject avatar;
    }
}
