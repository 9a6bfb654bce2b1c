/*
 * Lookup record for a target value type. MeasureTypes lists the measure types that reference it by
 * TargetValueTypeCode.
 */
using System.Collections.Generic;

namespace DAL.PMS.Entities
{
    public class TargetValueType
    {
        public int TargetValueTypeCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }

        #region Relations
        public virtual ICollection<MeasureType> MeasureTypes { get; set; }
        #endregion
    }
}
