/*
 * Entity with only its key, SupervisorPrivilegeSectionCode, named by the class-plus-Code rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class SupervisorPrivilegeSection
    {
        public int SupervisorPrivilegeSectionCode { get; set; }
    }
}
