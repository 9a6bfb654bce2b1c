/*
 * Entity with creation audit columns whose AppraisalCategoryTypes collection is loaded lazily from
 * the rows carrying the same AppraisalCategoryCode.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalCategory
    {
        public int AppraisalCategoryCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string? CreationDateHijri { get; set; }

        #region Relations
        public virtual ICollection<AppraisalCategoryType> AppraisalCategoryTypes { get; set; }
        #endregion
    }
}
