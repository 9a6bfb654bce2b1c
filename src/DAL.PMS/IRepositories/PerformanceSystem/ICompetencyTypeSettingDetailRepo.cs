/*
 * Declares disposable access to one entity type: bulk add from a list, edit, remove, lookup by int
 * id, a composable query, and an int-to-int code lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface ICompetencyTypeSettingDetailRepo<T> : IDisposable
    {
        void AddRange(List<T> entities);
        void Edit(T entity);
        IQueryable<T> GetAllQueryable();
        T GetById(int id);
        void Remove(T entity);
        int GetAppraisalSettingDetailCode(int competencyTypeSettingDetailCode);
    }
}
