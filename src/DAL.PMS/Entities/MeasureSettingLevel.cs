/*
 * Link row tying one measure setting, by MeasureSettingCode, to one level identified by a byte
 * code.
 */
namespace DAL.PMS.Entities
{
    public class MeasureSettingLevel
    {
        public int MeasureSettingLevelCode { get; set; }
        public int MeasureSettingCode { get; set; }
        public byte LevelCode { get; set; }

        #region Relations
        public virtual MeasureSetting MeasureSetting { get; set; }
        #endregion
    }
}
