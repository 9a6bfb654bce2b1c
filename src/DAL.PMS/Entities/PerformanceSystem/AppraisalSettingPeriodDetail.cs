/*
 * Holds the date windows for one sub-evaluation within a setting period, with separate from/to
 * dates for KPI and for competency work.
 */
using System;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalSettingPeriodDetail
    {
        public int AppraisalSettingPeriodDetailCode { get; set; }
        public int AppraisalSettingPeriodCode { get; set; }
        /// <summary>
        /// References both the period and the setting detail, and repeats SubEvaluationCode beside
        /// them.
        /// </summary>
        public int AppraisalSettingDetailCode { get; set; }
        public int SubEvaluationCode { get; set; }
        /// <summary>
        /// All four dates are nullable, so either side may have no window, and the type does not
        /// require a from date to precede its to date.
        /// </summary>
        public DateTime? KPIFromDate { get; set; }
        public DateTime? KPIToDate { get; set; }
        public DateTime? CompetencyFromDate { get; set; }
        public DateTime? CompetencyToDate { get; set; }

        #region Relations
        public virtual AppraisalSettingPeriod AppraisalSettingPeriod { get; set; }
        public virtual SubEvaluation SubEvaluation { get; set; }
        #endregion
    }
}
