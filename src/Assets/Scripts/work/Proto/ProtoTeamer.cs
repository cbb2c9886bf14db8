/*
 * Message data for a team member, a team with its member list, and a role's career, which
 * PeakTeamCell turns into a model path.
 */
using System.Collections.Generic;

namespace Proto
{
    public class ProtoTeamer
    {
        public long role_id;
        public string name;
        public int lvl;
        public int force;
    }

    public class Proto50101510
    {
        public long team_id;
        public string team_name;
        public List<ProtoTeamer> teamer_list = new List<ProtoTeamer>();
    }

    public class Proto50100156
    {
        public long role_id;
        public int career;
    }
}
