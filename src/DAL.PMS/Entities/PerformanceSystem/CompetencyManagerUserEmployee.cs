/*
 * Employee row under a CompetencyManagerUser, linked through CompetencyManagerUserCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyManagerUserEmployee
    {
        public int CompetencyManagerUserEmployeeCode { get; set; }
        public int CompetencyManagerUserCode { get; set; }
    }
}
