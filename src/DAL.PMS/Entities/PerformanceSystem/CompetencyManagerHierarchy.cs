/*
 * Hierarchy entry of a manager evaluation that names a UserTypeCode and points back through
 * CompetencyTypeSettingDetailCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyManagerHierarchy
    {
        public int CompetencyManagerHierarchyCode { get; set; }
        public int CompetencyTypeSettingDetailCode { get; set; }
        public int UserTypeCode { get; set; }

        #region Relations
        public virtual CompetencyManagerEvaluation CompetencyManagerEvaluation { get; set; }
        #endregion
    }
}
