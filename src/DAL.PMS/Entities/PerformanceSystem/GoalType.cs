/*
 * Holds audit data and an integer key, and goal setting details reference it through GoalTypeCode.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class GoalType : IAudit
    {
        public int GoalTypeCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
