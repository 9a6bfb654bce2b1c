/*
 * Appraisal setting with audit data for one Evaluation. It has optional responsible users for KPI
 * and competency work, a flag for approving employee KPIs, and per-sub-evaluation rows in
 * AppraisalSettingDetails.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalSetting : IAudit
    {
        public int AppraisalSettingCode { get; set; }
        public int EvaluationCode { get; set; }
        /// <summary>
        /// Both responsible user ids are nullable, so a setting can exist before anyone is
        /// assigned.
        /// </summary>
        public int? ResponsibleKPIUserId { get; set; }
        public int? ResponsibleCompetencyUserId { get; set; }
        public bool ApproveEmployeesKPI { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual Evaluation Evaluation { get; set; }
        public virtual ICollection<AppraisalSettingDetail> AppraisalSettingDetails { get; set; }
        #endregion
    }
}
