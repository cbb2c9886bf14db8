/*
 * Lazily created singleton for the current RoleData. It starts as an empty RoleData, so reads
 * before login see no null.
 */
namespace AssemblyCSharp
{
    public class PlayerData
    {
        private static PlayerData instance;
        public RoleData data = new RoleData();

        public static PlayerData getInstance()
        {
            if (instance == null)
                instance = new PlayerData();
            return instance;
        }
    }
}
