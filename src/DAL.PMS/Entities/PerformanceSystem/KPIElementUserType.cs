/*
 * Child row of a KPI element, linked through KPIElementCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class KPIElementUserType
    {
        public int KPIElementUserTypeCode { get; set; }
        public int KPIElementCode { get; set; }
    }
}
