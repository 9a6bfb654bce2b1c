/*
 * Key is FinalDetailCode, which the context's key table names because it differs from the class
 * name.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationTypeEmployeeElementFinalDetail
    {
        public int FinalDetailCode { get; set; }
    }
}
