/*
 * Base read contract that returns all rows, or one row by an object-typed key.
 */
using System.Collections.Generic;

namespace DAL.PMS.IRepositories
{
    public interface IGenericReadRepository<T> where T : class
    {
        IEnumerable<T> GetAll();
        T GetById(object id);
    }
}
