/*
 * Entity with only its key, EvaluationTypeEmployeeElementDetailCode, named by the class-plus-Code
 * rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationTypeEmployeeElementDetail
    {
        public int EvaluationTypeEmployeeElementDetailCode { get; set; }
    }
}
