/*
 * Contract for competency settings with bulk insert only, edit, remove, composable and search
 * queries, and reads by id or with details.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface ICompetencySettingRepo<T> : IDisposable
    {
        void AddRange(List<T> entities);
        void Edit(T entity);
        IQueryable<T> GetAllQueryable();
        IQueryable<T> GetAllSearch();
        T GetById(int id);
        T GetDetails(int id);
        void Remove(T entity);
    }
}
