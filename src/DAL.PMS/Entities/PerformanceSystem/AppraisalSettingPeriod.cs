/*
 * Named period of an appraisal setting, with Name and Arabic_Name. It owns the per-sub-evaluation
 * date windows in AppraisalSettingPeriodDetails.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalSettingPeriod
    {
        public int AppraisalSettingPeriodCode { get; set; }
        public int AppraisalSettingCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }

        #region Relations
        /// <summary>
        /// This type carries an Audit record but does not implement IAudit, so
        /// IGenericAuditRepository cannot take it.
        /// </summary>
        public virtual CreateModify Audit { get; set; }
        public virtual ICollection<AppraisalSettingPeriodDetail> AppraisalSettingPeriodDetails { get; set; }
        #endregion
    }
}
