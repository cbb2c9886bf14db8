/*
 * Plain message data for a routine task: its index in the routine, the task's status and stars,
 * and exp, money and item rewards. Nested objects and lists start out created, so unset parts are
 * empty rather than null.
 */
using System.Collections.Generic;

namespace Proto
{
    public class Proto51400344
    {
        public int routine_task_index;
        public int total_routine_size;
        public ProtoMoney fast_gold = new ProtoMoney();
        public ProtoRoutineTask routine_task = new ProtoRoutineTask();
        public int task_award_exp;
        public ProtoMoney task_award_money = new ProtoMoney();
        public List<ProtoItem> extra_item = new List<ProtoItem>();
        public List<ProtoItem> task_award_item = new List<ProtoItem>();
    }

    public class ProtoRoutineTask
    {
        public int task_id;
        public int status;
        public int task_star;
    }

    public class ProtoItem
    {
        public int id;
        public int bind;
        public int amount;
    }
}
