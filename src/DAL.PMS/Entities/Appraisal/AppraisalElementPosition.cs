/*
 * Child row of AppraisalElement, linked through its AppraisalElementCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalElementPosition
    {
        public int AppraisalElementPositionCode { get; set; }
        public int AppraisalElementCode { get; set; }
    }
}
