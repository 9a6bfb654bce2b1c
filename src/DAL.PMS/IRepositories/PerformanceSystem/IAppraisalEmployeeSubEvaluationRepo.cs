/*
 * Contract to query rows, insert them one at a time or in bulk, and set one byte status on many
 * rows by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppraisalEmployeeSubEvaluationRepo<T> : IDisposable
    {
        IQueryable<T> GetAllQueryable();
        void AddRange(List<T> entities);
        void Add(T entity);
        void UpdateStatus(List<int> appEmpSubEvaluationCodeList, byte status);
    }
}
