/*
 * Child row of DepartmentEvaluation, linked by its DepartmentEvaluationCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class DepartmentEvaluationCategory
    {
        public int DepartmentEvaluationCategoryCode { get; set; }
        public int DepartmentEvaluationCode { get; set; }
    }
}
