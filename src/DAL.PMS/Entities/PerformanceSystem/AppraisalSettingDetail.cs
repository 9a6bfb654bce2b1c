/*
 * Holds a setting row for one sub-evaluation. It can be bound to an evaluation track and can carry
 * an employee filter string.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalSettingDetail
    {
        public int AppraisalSettingDetailCode { get; set; }
        public int AppraisalSettingCode { get; set; }
        public int SubEvaluationCode { get; set; }
        public int? EvaluationTrackCode { get; set; }
        public string? EmployeeFilter { get; set; }

        #region Relations
        public virtual SubEvaluation SubEvaluation { get; set; }
        /// <summary>
        /// Navigation to the EvaluationTrack. Its key, EvaluationTrackCode, is nullable, so a
        /// detail may have no track.
        /// </summary>
        public virtual EvaluationTrack CompetencyTrack { get; set; }
        #endregion
    }
}
