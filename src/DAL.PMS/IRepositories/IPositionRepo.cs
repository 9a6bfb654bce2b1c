/*
 * Read-only Position repository made of the generic read contract plus disposal.
 */
using System;
using SharedKernel.Global.Entities;

namespace DAL.PMS.IRepositories
{
    public interface IPositionRepo : IGenericReadRepository<Position>, IDisposable
    {
    }
}
