/*
 * Entity with a byte Status whose AppraisalEmployeeperiod navigation loads lazily through
 * AppraisalEmployeeperiodCode; EmployeeCode and SubEvaluationCode are plain values.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalEmployeeSubEvaluation
    {
        public int AppraisalEmployeeSubEvaluationCode { get; set; }
        public int AppraisalEmployeeperiodCode { get; set; }
        public int EmployeeCode { get; set; }
        public int SubEvaluationCode { get; set; }
        public byte Status { get; set; }

        #region Relations
        public virtual AppraisalEmployeeperiod AppraisalEmployeeperiod { get; set; }
        #endregion
    }
}
