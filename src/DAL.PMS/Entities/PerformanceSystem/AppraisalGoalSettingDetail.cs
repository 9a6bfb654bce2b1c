/*
 * Holds a goal setting row that names an evaluation, goal type, measure tool and company goal by
 * code.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class AppraisalGoalSettingDetail
    {
        public int AppraisalGoalSettingDetailCode { get; set; }
        public int AppraisalGoalSettingCode { get; set; }
        public int EvaluationCode { get; set; }
        public int GoalTypeCode { get; set; }
        public int MeasureToolCode { get; set; }
        public int CompanyGoalCode { get; set; }

        #region Relations
        /// <summary>
        /// These navigations match GoalTypeCode, MeasureToolCode and CompanyGoalCode. All three
        /// codes are non-nullable, so every detail must reference one of each.
        /// </summary>
        public virtual GoalType GoalType { get; set; }
        public virtual MeasureTool MeasureTool { get; set; }
        public virtual CompanyGoal CompanyGoal { get; set; }
        #endregion
    }
}
