/*
 * Snapshot of a MeasureSettingAssignation with its own key. It repeats the assignment's codes,
 * sequence, rate and bounds. ActionBy and ActionDate record who acted and when, and
 * MeasureSettingAssignation.ConvertToHistory fills them from the source row's creation audit.
 */
using System;

namespace DAL.PMS.Entities
{
    public class MeasureSettingAssignationHistory
    {
        public int MeasureSettingAssignationHistoryCode { get; set; }
        public int MeasureSettingCode { get; set; }
        public int EmployeeCode { get; set; }
        public int Sequence { get; set; }
        public double ContributionRate { get; set; }
        public double? NumericTargetValue { get; set; }
        public double? NumericLowerValue { get; set; }
        public double? NumericUpperValue { get; set; }
        public DateTime? DateTargetValue { get; set; }
        public DateTime? DateLowerValue { get; set; }
        public DateTime? DateUpperValue { get; set; }
        public int ActionBy { get; set; }
        public DateTime ActionDate { get; set; }
    }
}
