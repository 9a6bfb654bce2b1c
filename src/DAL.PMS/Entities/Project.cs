/*
 * Project record keyed by an int ProjectCode, with optional names, a closed flag, a manager code
 * and MDT.
 */
using System;

namespace DAL.PMS.Entities
{
    public class Project
    {
        public int ProjectCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public int? ManagerCode { get; set; }
        public DateTime? MDT { get; set; }
    }
}
