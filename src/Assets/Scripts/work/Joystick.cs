/*
 * Holds one shared static position vector, which is zero until assigned.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class Joystick
    {
        public static Vector3 position;
    }
}
