/*
 * Declares disposable access to one entity type with list-based bulk add and bulk remove, single
 * edit and remove, int-id lookup and a composable query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface ICompetencyTypeSettingRepo<T> : IDisposable
    {
        void AddRange(List<T> entities);
        void RemoveRange(List<T> entities);
        void Edit(T entity);
        IQueryable<T> GetAllQueryable();
        T GetById(int id);
        void Remove(T entity);
    }
}
