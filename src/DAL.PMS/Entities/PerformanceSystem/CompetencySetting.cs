/*
 * Competency setting for one appraisal setting detail, with a rule chosen by CompetencyRuleCode.
 * It holds both type settings and attendance settings.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencySetting
    {
        public int CompetencySettingCode { get; set; }
        /// <summary>
        /// This value is stored as int. The CompetencyRuleCode enum names 1 and 2, so an unset 0
        /// matches neither value.
        /// </summary>
        public int CompetencyRuleCode { get; set; }
        public int AppraisalSettingDetailCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual ICollection<CompetencyTypeSetting> CompetencyTypeSettings { get; set; }
        public virtual ICollection<CompetencySettingAttendance> CompetencySettingAttendances { get; set; }
        #endregion
    }
}
