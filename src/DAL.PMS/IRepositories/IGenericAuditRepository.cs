/*
 * Full generic repository limited to class types that implement IAudit. It adds no members.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.IRepositories
{
    public interface IGenericAuditRepository<T> : IGenericRepository<T> where T : class, IAudit
    {
    }
}
