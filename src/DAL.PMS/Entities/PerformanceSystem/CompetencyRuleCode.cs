/*
 * Two rule values, 1 and 2, and the int default 0 has no member.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public enum CompetencyRuleCode
    {
        TypeValue = 1,
        AttendanceValue = 2
    }
}
