/*
 * Entity with only its key, SupervisorPrivilegeEmployeeCode, named by the class-plus-Code rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class SupervisorPrivilegeEmployee
    {
        public int SupervisorPrivilegeEmployeeCode { get; set; }
    }
}
