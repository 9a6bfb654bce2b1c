/*
 * Ties one MeasureType and one MeasureCategory together through required int codes. It holds
 * English and Arabic names and descriptions, default target, lower and upper values, and a default
 * contribution rate. Its child collections link it to divisions, departments, sections, positions,
 * levels and employees by their codes, and to per-employee assignations.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities
{
    public class MeasureSetting
    {
        public int MeasureSettingCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public string? DescriptionEn { get; set; }
        public string? DescriptionAr { get; set; }
        public int MeasureTypeCode { get; set; }
        public int MeasureCategoryCode { get; set; }
        public bool IsSpecificEmployees { get; set; }
        /// <summary>
        /// The defaults are kept as strings, while MeasureSettingAssignation holds its target and
        /// bounds as numbers or dates.
        /// </summary>
        public string? DefaultTargetValue { get; set; }
        public string? DefaultLowerValue { get; set; }
        public string? DefaultUpperValue { get; set; }
        public double? DefaultContributionRate { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual MeasureType MeasureType { get; set; }
        public virtual MeasureCategory MeasureCategory { get; set; }
        public virtual ICollection<MeasureSettingDivision> MeasureSettingDivisions { get; set; }
        public virtual ICollection<MeasureSettingDepartment> MeasureSettingDepartments { get; set; }
        public virtual ICollection<MeasureSettingSection> MeasureSettingSections { get; set; }
        public virtual ICollection<MeasureSettingPosition> MeasureSettingPositions { get; set; }
        public virtual ICollection<MeasureSettingLevel> MeasureSettingLevels { get; set; }
        public virtual ICollection<MeasureSettingEmployee> MeasureSettingEmployees { get; set; }
        public virtual ICollection<MeasureSettingAssignation> MeasureSettingAssignations { get; set; }
        #endregion
    }
}
