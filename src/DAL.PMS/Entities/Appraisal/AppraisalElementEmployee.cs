/*
 * Child row of AppraisalElement, linked through its AppraisalElementCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalElementEmployee
    {
        public int AppraisalElementEmployeeCode { get; set; }
        public int AppraisalElementCode { get; set; }
    }
}
