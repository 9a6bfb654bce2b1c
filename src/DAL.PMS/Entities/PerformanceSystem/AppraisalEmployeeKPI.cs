/*
 * Entity whose float Target, Maximum and Minimum must always be set, while Weight and Result stay
 * nullable until known. Its AppraisalEmployeeSubEvaluation navigation loads lazily through
 * AppraisalEmployeeSubEvaluationCode; KPIElementCode and AppraisalGoalObjectiveDetailCode are
 * plain values.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalEmployeeKPI
    {
        public int AppraisalEmployeeKPICode { get; set; }
        public int AppraisalEmployeeSubEvaluationCode { get; set; }
        public int KPIElementCode { get; set; }
        public int AppraisalGoalObjectiveDetailCode { get; set; }
        public float Target { get; set; }
        public float Maximum { get; set; }
        public float Minimum { get; set; }
        public float? Weight { get; set; }
        public float? Result { get; set; }

        #region Relations
        public virtual AppraisalEmployeeSubEvaluation AppraisalEmployeeSubEvaluation { get; set; }
        #endregion
    }
}
