/*
 * Describes a security user keyed by an int code, with an optional linked EmployeeCode, an
 * IsActive flag and a required int UserTypeCode.
 */
namespace SharedKernel.Global.Entities
{
    public class SecurityUser
    {
        public int SecurityUserCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public int? EmployeeCode { get; set; }
        public bool IsActive { get; set; }
        public int UserTypeCode { get; set; }
    }
}
