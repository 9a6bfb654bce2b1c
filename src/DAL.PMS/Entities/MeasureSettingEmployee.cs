/*
 * Link row tying one measure setting, by MeasureSettingCode, to one employee identified by an int
 * code.
 */
namespace DAL.PMS.Entities
{
    public class MeasureSettingEmployee
    {
        public int MeasureSettingEmployeeCode { get; set; }
        public int MeasureSettingCode { get; set; }
        public int EmployeeCode { get; set; }

        #region Relations
        public virtual MeasureSetting MeasureSetting { get; set; }
        #endregion
    }
}
