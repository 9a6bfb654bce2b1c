/*
 * Entity keyed by AppEvaluationTypeCode that carries a non-nullable IsActive flag.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppEvaluationType
    {
        public int AppEvaluationTypeCode { get; set; }
        public bool IsActive { get; set; }
    }
}
