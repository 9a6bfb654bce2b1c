/*
 * Detail row of DepartmentAppraisalElement, linked by its DepartmentAppraisalElementCode foreign
 * key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class DepartmentAppraisalElementDetail
    {
        public int DepartmentAppraisalElementDetailCode { get; set; }
        public int DepartmentAppraisalElementCode { get; set; }
    }
}
