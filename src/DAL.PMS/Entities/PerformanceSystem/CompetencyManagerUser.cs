/*
 * Evaluating-user entry under a competency type setting detail, holding an EvaluateAllEmployee
 * flag and a list of CompetencyManagerUserEmployees.
 */
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyManagerUser
    {
        public int CompetencyManagerUserCode { get; set; }
        public int CompetencyTypeSettingDetailCode { get; set; }
        public bool EvaluateAllEmployee { get; set; }

        #region Relations
        public virtual ICollection<CompetencyManagerUserEmployee> CompetencyManagerUserEmployees { get; set; }
        #endregion
    }
}
