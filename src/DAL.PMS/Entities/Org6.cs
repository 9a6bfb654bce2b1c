/*
 * Record keyed by a string Org6Code, with optional names, a string FatherCode, a closed flag, a
 * group code, MDT and a manager code.
 */
using System;

namespace DAL.PMS.Entities
{
    public class Org6
    {
        public string Org6Code { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public string? FatherCode { get; set; }
        public bool? Closed { get; set; }
        public int? Org6GroupCode { get; set; }
        public DateTime? MDT { get; set; }
        public int? ManagerCode { get; set; }
    }
}
