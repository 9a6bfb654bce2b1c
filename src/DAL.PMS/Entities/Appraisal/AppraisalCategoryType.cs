/*
 * Row joined to AppraisalCategory's collection through its AppraisalCategoryCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalCategoryType
    {
        public int AppraisalCategoryTypeCode { get; set; }
        public int AppraisalCategoryCode { get; set; }
    }
}
