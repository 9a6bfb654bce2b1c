/*
 * Entity with only its key, EvaluationPeriodMonthCode, found by the context's class-plus-Code
 * rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationPeriodMonth
    {
        public int EvaluationPeriodMonthCode { get; set; }
    }
}
