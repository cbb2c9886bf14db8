/*
 * Message data holding the remaining attempts and a list of trial tasks.
 */
using System.Collections.Generic;

namespace Proto
{
    public class Proto51400347
    {
        public int left_times;
        public List<ProtoTrialTask> task_list = new List<ProtoTrialTask>();
    }
}
