/*
 * Entity implementing IAudit whose Audit is the owned CreateModify type, stored as columns of its
 * own table. AppraisalGoalSettingDetail loads lazily through AppraisalGoalSettingDetailCode, and
 * the manager, approval and forward fields are nullable, so they stay empty until set.
 */
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalGoalObjective : IAudit
    {
        public int AppraisalGoalObjectiveCode { get; set; }
        public int AppraisalGoalSettingDetailCode { get; set; }
        public bool IsSent { get; set; }
        public int? MangerUserCode { get; set; }
        public byte? MangerUserApproved { get; set; }
        public DateTime? ApprovedDate { get; set; }
        public int? ForwardToUserId { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual AppraisalGoalSettingDetail AppraisalGoalSettingDetail { get; set; }
        public virtual ICollection<AppraisalGoalObjectiveDetail> AppraisalGoalObjectiveDetails { get; set; }
        #endregion
    }
}
