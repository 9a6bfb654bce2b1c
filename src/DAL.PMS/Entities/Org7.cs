/*
 * Record keyed by a string Org7Code, with optional names, a string FatherCode, a closed flag, a
 * group code, MDT and a manager code.
 */
using System;

namespace DAL.PMS.Entities
{
    public class Org7
    {
        public string Org7Code { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public string? FatherCode { get; set; }
        public bool? Closed { get; set; }
        public int? Org7GroupCode { get; set; }
        public DateTime? MDT { get; set; }
        public int? ManagerCode { get; set; }
    }
}
