/*
 * Entity with only its key, EvaluationPeriodCode, found by the context's class-plus-Code rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationPeriod
    {
        public int EvaluationPeriodCode { get; set; }
    }
}
