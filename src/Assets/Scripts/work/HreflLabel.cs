/*
 * Declares an empty MonoBehaviour with no members of its own.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class HreflLabel : MonoBehaviour
    {
    }
}
