/*
 * Data classes for things in the world: a base with kind, id, name and head image, a subclass that
 * adds level and health, and a user subclass whose constructor sets kind to AnKind.USER.
 */
namespace AssemblyCSharp.server
{
    public class AnKind
    {
        public const int USER = 1;
    }

    public class ThingData
    {
        public int kind;
        public long roleId;
        public string nickname;
        public string headSrc;
    }

    public class AnData : ThingData
    {
        public int lvl;
        public int hp;
        public int maxHp;
    }

    public class UsData : AnData
    {
        public int career;

        public UsData()
        {
            kind = AnKind.USER;
        }
    }

    public class ScData : ThingData
    {
    }
}
