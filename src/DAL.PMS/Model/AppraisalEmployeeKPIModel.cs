/*
 * Flat model for one employee KPI within an appraisal period and sub-evaluation. It carries the
 * related codes, float target, maximum and minimum values, and an optional weight.
 */
namespace DAL.PMS.Model
{
     public class AppraisalEmployeeKPIModel
    {

        public int periodCode { get; set; }
        public int SubEvaluationCode { get; set; }
        public int EmployeeCode { get; set; }
        public int AppraisalEmployeeKPICode { get; set; }
        public int AppraisalEmployeeSubEvaluationCode { get; set; }
        public int AppraisalEmployeeperiodCode { get; set; }
        public float Target { get; set; }
        public float Maximum { get; set; }
        public float Minimum { get; set; }
        public float? Weight { get; set; }



    }
}
