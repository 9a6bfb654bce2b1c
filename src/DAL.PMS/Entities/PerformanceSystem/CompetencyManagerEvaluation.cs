/*
 * Manager-evaluation settings for one competency type setting detail. They hold the evaluating
 * hierarchies and users for that detail.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyManagerEvaluation
    {
        /// <summary>
        /// There is no separate code, so the key is CompetencyTypeSettingDetailCode itself, and it
        /// is shared with the CompetencyTypeSettingDetail navigation below.
        /// </summary>
        public int CompetencyTypeSettingDetailCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual CompetencyTypeSettingDetail CompetencyTypeSettingDetail { get; set; }
        public virtual ICollection<CompetencyManagerHierarchy> CompetencyManagerHierarchies { get; set; }
        public virtual ICollection<CompetencyManagerUser> CompetencyManagerUsers { get; set; }
        #endregion
    }
}
