/*
 * Read-only repository contract with a composable query and lookup by integer code.
 */
using System;
using System.Linq;

namespace DAL.PMS.IRepositories.Appraisal
{
    public interface IAppraisalElementSectionRepo<T> : IDisposable
    {
        IQueryable<T> GetAll();
        T GetById(int code);
    }
}
