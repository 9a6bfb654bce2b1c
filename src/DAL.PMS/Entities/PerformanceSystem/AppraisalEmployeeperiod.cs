/*
 * Entity with an integer Status and an IsSentToEmployee flag; SentDate and SentBy are nullable, so
 * a row not yet sent can leave them empty.
 */
using System;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalEmployeeperiod
    {
        public int AppraisalEmployeeperiodCode { get; set; }
        public int AppraisalperiodCode { get; set; }
        public int AppraisalSettingCode { get; set; }
        public int Status { get; set; }
        public bool IsSentToEmployee { get; set; }
        public DateTime? SentDate { get; set; }
        public int? SentBy { get; set; }
    }
}
