/*
 * Flat employee row with names and codes for division, department, section and position, plus
 * hiring date, manager code and direct manager name. The unit codes are strings, while
 * EmployeeCode and ManagerCode are ints.
 */
using System;

namespace DAL.PMS.Model
{
    public class EmployeeFilterModel
    {
        public int EmployeeCode { get; set; }
        public string? EmployeeName { get; set; }
        public string? DivisionName { get; set; }
        public string? DepartmentName { get; set; }
        public string? SectionName { get; set; }
        public string? PositionName { get; set; }
        public string? PositionCode { get; set; }
        public string? DivisionCode { get; set; }
        public string? DepartmentCode { get; set; }
        public string? SectionCode { get; set; }
        public DateTime? HiringDate { get; set; }
        public int? ManagerCode { get; set; }
        public string? DirectManagerName { get; set; }
    }
}
