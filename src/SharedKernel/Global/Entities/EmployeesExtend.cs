/*
 * Describes an int-keyed record with two optional manager codes.
 */
namespace SharedKernel.Global.Entities
{
    public class EmployeesExtend
    {
        public int EmployeeExtendCode { get; set; }
        public int? ManagerCode { get; set; }
        public int? ManagerCode2 { get; set; }
    }
}
