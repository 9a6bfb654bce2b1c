/*
 * Read-only Section repository that adds lookup by location code, with an optional department code
 * that defaults to null.
 */
using System;
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.PMS.IRepositories
{
    public interface ISectionRepo : IGenericReadRepository<Section>, IDisposable
    {
        List<Section> GetSections(byte locationCode, string departmentCode = null);
    }
}
