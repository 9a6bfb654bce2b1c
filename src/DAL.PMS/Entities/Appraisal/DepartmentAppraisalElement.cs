/*
 * Entity that ties department, section and position codes to evaluation type, period and appraisal
 * category codes, with creation and modification audit columns. The modification fields are
 * nullable and stay null until a change is recorded; the details collection loads lazily from the
 * rows with the same DepartmentAppraisalElementCode.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.Entities.Appraisal
{
    public class DepartmentAppraisalElement
    {
        public int DepartmentAppraisalElementCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public int EvaluationTypeCode { get; set; }
        public int EvaluationPeriodCode { get; set; }
        public int AppraisalCategoryCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string? CreationDateHijri { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string? ModificationDateHijri { get; set; }

        #region Relations
        public virtual ICollection<DepartmentAppraisalElementDetail> DepartmentAppraisalElementDetails { get; set; }
        #endregion
    }
}
