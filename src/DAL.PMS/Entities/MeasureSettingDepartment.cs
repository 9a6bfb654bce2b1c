/*
 * Link row tying one measure setting, by MeasureSettingCode, to one department code held as a
 * string.
 */
namespace DAL.PMS.Entities
{
    public class MeasureSettingDepartment
    {
        public int MeasureSettingDepartmentCode { get; set; }
        public int MeasureSettingCode { get; set; }
        public string DepartmentCode { get; set; }

        #region Relations
        public virtual MeasureSetting MeasureSetting { get; set; }
        #endregion
    }
}
