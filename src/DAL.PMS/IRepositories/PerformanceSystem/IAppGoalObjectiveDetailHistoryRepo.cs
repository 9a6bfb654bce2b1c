/*
 * Insert-only contract that adds one entity or a list of them, with no reads or updates.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppGoalObjectiveDetailHistoryRepo<T> : IDisposable
    {
        void Add(T entity);
        void AddRange(List<T> entities);
    }
}
