/*
 * Links one employee to an appraisal setting and a sub-evaluation. Each row carries an IsOutFilter
 * flag and an integer SubjectToEvaluate.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalSettingEmployee
    {
        public int AppraisalSettingEmployeeCode { get; set; }
        public int AppraisalSettingCode { get; set; }
        public int SubEvaluationCode { get; set; }
        public int EmployeeCode { get; set; }
        public bool IsOutFilter { get; set; }
        public int SubjectToEvaluate { get; set; }

        #region Relations
        public virtual SubEvaluation SubEvaluation { get; set; }
        #endregion
    }
}
