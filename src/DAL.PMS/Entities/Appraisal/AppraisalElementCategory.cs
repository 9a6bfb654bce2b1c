/*
 * Child row of AppraisalElement, linked through its AppraisalElementCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalElementCategory
    {
        public int AppraisalElementCategoryCode { get; set; }
        public int AppraisalElementCode { get; set; }
    }
}
