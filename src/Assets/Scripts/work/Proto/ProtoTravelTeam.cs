/*
 * Message data for one listed team and for the list itself; PeakJoinTeamWindow draws one row per
 * entry.
 */
using System.Collections.Generic;

namespace Proto
{
    public class ProtoTravelTeam
    {
        public long team_id;
        public string team_name;
        public string leader_name;
        public int team_force;
        public string server_name;
        public int teamer_amount;
    }

    public class Proto50101509
    {
        public List<ProtoTravelTeam> team_list = new List<ProtoTravelTeam>();
    }
}
