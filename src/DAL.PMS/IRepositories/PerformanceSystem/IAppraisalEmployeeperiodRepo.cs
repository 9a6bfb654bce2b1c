/*
 * Contract to query rows, insert them one at a time or in bulk, and update a whole appraisal
 * setting at once, recording the sending user.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppraisalEmployeeperiodRepo<T> : IDisposable
    {
        IQueryable<T> GetAllQueryable();
        void Add(T entity);
        void AddRange(List<T> entities);
        void UpdateSentToEmployees(int appraisalSettingCode, int sentBy);
    }
}
