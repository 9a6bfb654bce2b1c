/*
 * Child row of a competency element, linked through CompetencyElementCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyElementPosition
    {
        public int CompetencyElementPositionCode { get; set; }
        public int CompetencyElementCode { get; set; }
    }
}
