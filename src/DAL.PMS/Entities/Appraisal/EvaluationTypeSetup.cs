/*
 * Key is EvaluationTypeCode rather than EvaluationTypeSetupCode, set through the context's key
 * table.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationTypeSetup
    {
        public int EvaluationTypeCode { get; set; }
    }
}
