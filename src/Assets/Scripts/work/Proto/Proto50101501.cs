/*
 * Plain message data for one team's status: team identity, timers, flags and a member list, which
 * starts as an empty list.
 */
using System.Collections.Generic;

namespace Proto
{
    public class Proto50101501
    {
        public int knockout_tick;
        public int promot_tick;
        public int is_create;
        public int left_signup_tick;
        public int team_icon;
        public string team_name;
        public int team_force;
        public long leader_id;
        public int is_signup;
        public int apply_amount;
        public List<ProtoTeamer> teamer_info = new List<ProtoTeamer>();
    }
}
