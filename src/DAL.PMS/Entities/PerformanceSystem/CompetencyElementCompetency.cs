/*
 * Child row of a competency element, linked through CompetencyElementCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyElementCompetency
    {
        public int CompetencyElementCompetencyCode { get; set; }
        public int CompetencyElementCode { get; set; }
    }
}
