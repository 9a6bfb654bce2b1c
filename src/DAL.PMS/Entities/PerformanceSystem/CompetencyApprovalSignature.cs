/*
 * One signature on a competency approval, with StepNumber, Turn, the signing UserCode, an integer
 * Approved value and an optional SignatureDate.
 */
using System;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyApprovalSignature
    {
        public int CompetencyApprovalSignCode { get; set; }
        public int CompetencyApprovalCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public int Approved { get; set; }
        public int UserCode { get; set; }
        public DateTime? SignatureDate { get; set; }
    }
}
