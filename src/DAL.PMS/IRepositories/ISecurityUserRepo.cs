/*
 * Read-only SecurityUser repository made of the generic read contract plus disposal.
 */
using System;
using SharedKernel.Global.Entities;

namespace DAL.PMS.IRepositories
{
    public interface ISecurityUserRepo : IGenericReadRepository<SecurityUser>, IDisposable
    {
    }
}
