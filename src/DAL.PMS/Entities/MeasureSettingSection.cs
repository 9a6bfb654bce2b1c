/*
 * Link row tying one measure setting, by MeasureSettingCode, to one section code held as a string.
 */
namespace DAL.PMS.Entities
{
    public class MeasureSettingSection
    {
        public int MeasureSettingSectionCode { get; set; }
        public int MeasureSettingCode { get; set; }
        public string SectionCode { get; set; }

        #region Relations
        public virtual MeasureSetting MeasureSetting { get; set; }
        #endregion
    }
}
