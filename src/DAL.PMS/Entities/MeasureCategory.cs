/*
 * Category that measure settings belong to. It implements IAudit and carries a CreateModify audit
 * record. EntryStartDate and EntryEndDate are non-nullable, so every row must hold both dates.
 */
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;

namespace DAL.PMS.Entities
{
    public class MeasureCategory : IAudit
    {
        public int MeasureCategoryCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public DateTime EntryStartDate { get; set; }
        public DateTime EntryEndDate { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual ICollection<MeasureSetting> MeasureSettings { get; set; }
        #endregion
    }
}
