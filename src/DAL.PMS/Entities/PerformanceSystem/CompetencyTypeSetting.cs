/*
 * Type setting under a CompetencySetting, holding both the foreign key and the navigation, and it
 * owns its detail rows. It carries an Audit record without implementing IAudit.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyTypeSetting
    {
        public int CompetencyTypeSettingCode { get; set; }
        public int CompetencySettingCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual CompetencySetting CompetencySetting { get; set; }
        public virtual ICollection<CompetencyTypeSettingDetail> CompetencyTypeSettingDetails { get; set; }
        #endregion
    }
}
