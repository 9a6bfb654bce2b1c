/*
 * Entity with only its key, EmployeeEvaluationItemCode, and creation audit columns, of which
 * CreationDateHijri alone is nullable.
 */
using System;

namespace DAL.PMS.Entities.Appraisal
{
    public class EmployeeEvaluationItem
    {
        public int EmployeeEvaluationItemCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string? CreationDateHijri { get; set; }
    }
}
