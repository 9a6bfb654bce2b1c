/*
 * Entity whose only audit columns are nullable modification fields, so a new row has none set; its
 * categories load lazily through DepartmentEvaluationCode.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.Entities.Appraisal
{
    public class DepartmentEvaluation
    {
        public int DepartmentEvaluationCode { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string? ModificationDateHijri { get; set; }

        #region Relations
        public virtual ICollection<DepartmentEvaluationCategory> DepartmentEvaluationCategories { get; set; }
        #endregion
    }
}
