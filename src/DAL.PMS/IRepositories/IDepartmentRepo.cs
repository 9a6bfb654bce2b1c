/*
 * Read-only Department repository made of the generic read contract plus disposal.
 */
using System;
using SharedKernel.Global.Entities;

namespace DAL.PMS.IRepositories
{
    public interface IDepartmentRepo : IGenericReadRepository<Department>, IDisposable
    {
    }
}
