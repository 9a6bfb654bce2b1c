/*
 * Entity with only its key, EvaluationTypeAllowedEvaluateCode, named by the class-plus-Code rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationTypeAllowedEvaluate
    {
        public int EvaluationTypeAllowedEvaluateCode { get; set; }
    }
}
