/*
 * Key is EvaluationRepeatDateCode, listed in the context's key table because it drops the class
 * name's s.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationRepeatDates
    {
        public int EvaluationRepeatDateCode { get; set; }
    }
}
