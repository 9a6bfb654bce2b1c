/*
 * Entity with only its key, EvaluationTypeCategoryElementCode, named by the class-plus-Code rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationTypeCategoryElement
    {
        public int EvaluationTypeCategoryElementCode { get; set; }
    }
}
