/*
 * Detail row of a competency type setting with a back navigation. Its code also serves as the key
 * of CompetencyManagerEvaluation.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyTypeSettingDetail
    {
        public int CompetencyTypeSettingDetailCode { get; set; }
        public int CompetencyTypeSettingCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual CompetencyTypeSetting CompetencyTypeSetting { get; set; }
        #endregion
    }
}
