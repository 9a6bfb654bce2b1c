/*
 * Declares disposable access to one entity type: single add, edit and remove, int-id lookup, an
 * IEnumerable of all rows and two IQueryable sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IObjectiveRepo<T> : IDisposable
    {
        void Add(T entity);
        void Edit(T entity);
        IQueryable<T> GetAllQueryable();
        IEnumerable<T> GetAll();
        IQueryable<T> GetAllSearch();
        T GetById(int id);
        void Remove(T entity);
    }
}
