/*
 * Task records and a holder of accepted tasks that is created on first use. getTaskVO scans
 * acceptList in order and returns the first task with the given id, or null when none matches.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class TaskVO
    {
        public int id;
        public int state;
    }

    public class TaskControl
    {
        private static TaskControl instance;
        public List<TaskVO> acceptList = new List<TaskVO>();

        public static TaskControl getInstance()
        {
            if (instance == null)
                instance = new TaskControl();
            return instance;
        }

        public TaskVO getTaskVO(int id)
        {
            foreach (TaskVO vo in acceptList)
                if (vo.id == id)
                    return vo;
            return null;
        }
    }
}
