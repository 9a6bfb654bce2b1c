/*
 * Goal setting that records audit data and is tied to one AppraisalSetting by
 * AppraisalSettingCode. It carries an IsSent flag and owns a collection of detail rows.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalGoalSetting : IAudit
    {
        public int AppraisalGoalSettingCode { get; set; }
        public int AppraisalSettingCode { get; set; }
        public bool IsSent { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual AppraisalSetting AppraisalSetting { get; set; }
        /// <summary>
        /// Each detail points back to its parent through AppraisalGoalSettingCode.
        /// </summary>
        public virtual ICollection<AppraisalGoalSettingDetail> AppraisalGoalSettingDetails { get; set; }
        #endregion
    }
}
