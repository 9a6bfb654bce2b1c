/*
 * Child row of AppraisalElement, linked through its AppraisalElementCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalElementLevel
    {
        public int AppraisalElementLevelCode { get; set; }
        public int AppraisalElementCode { get; set; }
    }
}
