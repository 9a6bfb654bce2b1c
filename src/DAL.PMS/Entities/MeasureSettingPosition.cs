/*
 * Link row tying one measure setting, by MeasureSettingCode, to one position code held as a
 * string.
 */
namespace DAL.PMS.Entities
{
    public class MeasureSettingPosition
    {
        public int MeasureSettingPositionCode { get; set; }
        public int MeasureSettingCode { get; set; }
        public string PositionCode { get; set; }

        #region Relations
        public virtual MeasureSetting MeasureSetting { get; set; }
        #endregion
    }
}
