/*
 * Child row of an Objective, linked through ObjectiveCode.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class ObjectiveDepartment
    {
        public int ObjectiveDepartmentCode { get; set; }
        public int ObjectiveCode { get; set; }
    }
}
