/*
 * Marks entities that carry a CreateModify Audit, which GenericAuditRepository requires for its
 * Edit.
 */
namespace SharedKernel.Global.Entities
{
    public interface IAudit
    {
        CreateModify Audit { get; set; }
    }
}
