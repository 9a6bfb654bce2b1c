/*
 * Holds audit data and an integer key, and goal setting details reference it through
 * CompanyGoalCode.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompanyGoal : IAudit
    {
        public int CompanyGoalCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
