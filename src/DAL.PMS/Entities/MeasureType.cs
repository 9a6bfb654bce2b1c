/*
 * Measure type that points at one HowToMeasure and one TargetValueType through required int codes.
 * It marks predefined types with IsPredeFined and lists the measure settings that use it.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities
{
    public class MeasureType : IAudit
    {
        public int MeasureTypeCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public int HowToMeasureCode { get; set; }
        public int TargetValueTypeCode { get; set; }
        public bool IsPredeFined { get; set; }

        #region Relations
        /// <summary>
        /// Audit is declared nullable here, unlike on MeasureCategory and MeasureSetting.
        /// </summary>
        public virtual CreateModify? Audit { get; set; }
        public virtual HowToMeasure HowToMeasure { get; set; }
        public virtual TargetValueType TargetValueType { get; set; }
        public virtual ICollection<MeasureSetting> MeasureSettings { get; set; }
        #endregion
    }
}
