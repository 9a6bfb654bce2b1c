/*
 * Describes a department keyed by a string code, with optional names and manager code, and a
 * Division navigation alongside the DivisionCode string.
 */
namespace SharedKernel.Global.Entities
{
    public class Department
    {
        public string DepartmentCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public int? ManagerCode { get; set; }
        public string DivisionCode { get; set; }

        #region Relations
        public virtual Division Division { get; set; }
        #endregion
    }
}
