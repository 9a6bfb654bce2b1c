/*
 * Holds only an integer key and its CreateModify audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class Competency : IAudit
    {
        public int CompetencyCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
