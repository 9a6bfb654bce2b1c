/*
 * Holds audit data and an integer key, and goal setting details reference it through
 * MeasureToolCode.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class MeasureTool : IAudit
    {
        public int MeasureToolCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
