/*
 * Entity keyed by EmployeeEvaluationCategoryCode that holds an EmployeeEvaluationCode value.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EmployeeEvaluationCategory
    {
        public int EmployeeEvaluationCategoryCode { get; set; }
        public int EmployeeEvaluationCode { get; set; }
    }
}
