/*
 * Message data for one trial task, with its status, target value and rewards.
 */
namespace Proto
{
    public class ProtoTrialTask
    {
        public int task_id;
        public int status;
        public int final_value;
        public int award_exp;
        public ProtoMoney money = new ProtoMoney();
    }
}
