/*
 * Builds string keys: type and id joined by underscore, or career prefixed with u.
 */
namespace AssemblyCSharp
{
    class AnUtil
    {
        public static string getThingId(int type, long id) {
            // For example, type 3 and id 42 give "3_42".
            return type + "_" + id;
        }

        public static string getUserCId(int career, int gender = 1) {
            return "u" + career;
        }

    }
}
