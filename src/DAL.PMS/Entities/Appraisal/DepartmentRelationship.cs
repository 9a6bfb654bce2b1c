/*
 * Entity that pairs two department codes, held as plain strings without navigations, and adds
 * creation audit columns; its key is DepartmentRelationshipCode.
 */
using System;

namespace DAL.PMS.Entities.Appraisal
{
    public class DepartmentRelationship
    {
        public int DepartmentRelationshipCode { get; set; }
        public string DepartmentCode { get; set; }
        public string RelatedDepartmentCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string? CreationDateHijri { get; set; }
    }
}
