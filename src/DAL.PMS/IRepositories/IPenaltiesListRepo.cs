/*
 * Read-only PenaltiesList repository with an extra method that returns the whole list as a List.
 */
using System;
using System.Collections.Generic;
using DAL.PMS.Entities;

namespace DAL.PMS.IRepositories
{
    public interface IPenaltiesListRepo : IGenericReadRepository<PenaltiesList>, IDisposable
    {
        List<PenaltiesList> GetPenalitiesList();
    }
}
