/*
 * Entity keyed by AppraisalCategoryDepartmentCode that stores a department code as plain text.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalCategoryDepartment
    {
        public int AppraisalCategoryDepartmentCode { get; set; }
        public string DepartmentCode { get; set; }
    }
}
