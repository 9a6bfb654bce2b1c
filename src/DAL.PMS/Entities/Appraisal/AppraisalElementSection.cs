/*
 * Child row of AppraisalElement, linked through its AppraisalElementCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalElementSection
    {
        public int AppraisalElementSectionCode { get; set; }
        public int AppraisalElementCode { get; set; }
    }
}
