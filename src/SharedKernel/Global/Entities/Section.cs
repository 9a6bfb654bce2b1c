/*
 * Describes a section keyed by a string code, with two optional manager codes, a nullable Closed
 * flag and a Department navigation next to DepartmentCode.
 */
namespace SharedKernel.Global.Entities
{
    public class Section
    {
        public string SectionCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public int? ManagerCode { get; set; }
        public int? ManagerCode2 { get; set; }
        public string DepartmentCode { get; set; }
        /// <summary>
        /// Closed is nullable, so a null value is distinct from false.
        /// </summary>
        public bool? Closed { get; set; }

        #region Relations
        public virtual Department Department { get; set; }
        #endregion
    }
}
