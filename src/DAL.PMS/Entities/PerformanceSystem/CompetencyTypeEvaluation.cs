/*
 * Entity with a single integer key and no other fields or relations.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyTypeEvaluation
    {
        public int CompetencyTypeEvaluationCode { get; set; }
    }
}
