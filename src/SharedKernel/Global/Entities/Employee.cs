/*
 * Describes an employee keyed by an int code, with string codes that place the employee in a
 * division, department, section, position and the Org4 to Org9 levels. Section, Location and
 * EmployeesExtend are navigations, and LocationCode is a nullable byte, the same type as
 * Location's key.
 */
using System;

namespace SharedKernel.Global.Entities
{
    public class Employee
    {
        public int EmployeeCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public byte? LocationCode { get; set; }
        /// <summary>
        /// Active is a non-nullable bool, so it defaults to false when not set.
        /// </summary>
        public bool Active { get; set; }
        public DateTime? BirthDate { get; set; }
        public DateTime? HiringDate { get; set; }
        public string? HiringDateHijri { get; set; }
        public string Org4Code { get; set; }
        public string Org5Code { get; set; }
        public string Org6Code { get; set; }
        public string Org7Code { get; set; }
        public string Org8Code { get; set; }
        public string Org9Code { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public int? ProjectCode { get; set; }

        #region Relations
        public virtual Section Section { get; set; }
        public virtual Location Location { get; set; }
        public virtual EmployeesExtend EmployeesExtend { get; set; }
        #endregion
    }
}
