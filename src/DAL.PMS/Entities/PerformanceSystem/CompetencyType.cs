/*
 * Holds only an integer key and its CreateModify audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyType : IAudit
    {
        public int CompetencyTypeCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
