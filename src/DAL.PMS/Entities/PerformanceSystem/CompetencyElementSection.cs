/*
 * Child row of a competency element, linked through CompetencyElementCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyElementSection
    {
        public int CompetencyElementSectionCode { get; set; }
        public int CompetencyElementCode { get; set; }
    }
}
