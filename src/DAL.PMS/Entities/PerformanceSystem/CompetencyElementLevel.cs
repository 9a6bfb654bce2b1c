/*
 * Child row of a competency element, linked through CompetencyElementCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyElementLevel
    {
        public int CompetencyElementLevelCode { get; set; }
        public int CompetencyElementCode { get; set; }
    }
}
