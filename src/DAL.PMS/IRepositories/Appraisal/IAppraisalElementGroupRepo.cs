/*
 * Repository contract that adds, edits and removes entities, looks them up by one code or by a
 * list of codes, and exposes a composable query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.Appraisal
{
    public interface IAppraisalElementGroupRepo<T> : IDisposable
    {
        void Add(T entity);
        IQueryable<T> GetAll();
        T GetById(int code);
        IEnumerable<T> GetByIds(List<int> codes);
        void Edit(T entity);
        void Remove(T entity);
    }
}
