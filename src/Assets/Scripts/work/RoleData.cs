/*
 * Plain data for the local role. Nickname, faction and money start as empty values rather than
 * null. RolePlayer.setData places the avatar under roleId.
 */
using Proto;

namespace AssemblyCSharp
{
    public class RoleData
    {
        public long roleId;
        public string nickname = "";
        public int lvl;
        public int career;
        public int vipType;
        public int hp;
        public int maxHp;
        public int mp;
        public int maxMp;
        public int currentHp;
        public int MaxBloodCap;
        public int fighting;
        public int sceneId;
        public string league_name;
        public FactionVo factionVo = new FactionVo();
        public ProtoMoney moneyData = new ProtoMoney();
    }

    public class FactionVo
    {
        public string name;
    }
}
