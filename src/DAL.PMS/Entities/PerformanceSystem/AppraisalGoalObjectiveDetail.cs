/*
 * Holds a row under an appraisal goal objective and links to its parent through
 * AppraisalGoalObjectiveCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalGoalObjectiveDetail
    {
        public int AppraisalGoalObjectiveDetailCode { get; set; }
        public int AppraisalGoalObjectiveCode { get; set; }
    }
}
