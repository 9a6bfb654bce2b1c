/*
 * Entity with only its key, EvaluationTypeEmployeeCode, named by the class-plus-Code rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationTypeEmployee
    {
        public int EvaluationTypeEmployeeCode { get; set; }
    }
}
