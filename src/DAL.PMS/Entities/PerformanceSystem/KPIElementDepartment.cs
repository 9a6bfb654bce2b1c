/*
 * Child row of a KPI element, linked through KPIElementCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class KPIElementDepartment
    {
        public int KPIElementDepartmentCode { get; set; }
        public int KPIElementCode { get; set; }
    }
}
