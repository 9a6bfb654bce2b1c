/*
 * Entity with only its key, EvaluationTypeCategoryCode, named by the class-plus-Code rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationTypeCategory
    {
        public int EvaluationTypeCategoryCode { get; set; }
    }
}
