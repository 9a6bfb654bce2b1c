/*
 * Entity that holds an employee code, evaluation type and period codes, and division, department
 * and section codes as plain values without navigations, plus creation audit columns.
 */
using System;

namespace DAL.PMS.Entities.Appraisal
{
    public class EmployeeEvaluation
    {
        public int EmployeeEvaluationCode { get; set; }
        public int EmployeeCode { get; set; }
        public int EvaluationTypeCode { get; set; }
        public int EvaluationPeriodCode { get; set; }
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string? CreationDateHijri { get; set; }
    }
}
