/*
 * An empty class with no members; it carries no data.
 */
namespace AssemblyCSharp
{
    public class BloodPoolData
    {
    }
}
