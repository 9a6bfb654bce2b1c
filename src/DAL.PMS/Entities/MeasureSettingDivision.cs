/*
 * Link row tying one measure setting, by MeasureSettingCode, to one division code held as a
 * string.
 */
namespace DAL.PMS.Entities
{
    public class MeasureSettingDivision
    {
        public int MeasureSettingDivisionCode { get; set; }
        public int MeasureSettingCode { get; set; }
        public string DivisionCode { get; set; }

        #region Relations
        public virtual MeasureSetting MeasureSetting { get; set; }
        #endregion
    }
}
