/*
 * CRUD repository contract whose GetAll returns IEnumerable, so any further filtering by callers
 * runs in memory.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.IRepositories.Appraisal
{
    public interface IAppraisalElementPositionRepo<T> : IDisposable
    {
        void Add(T entity);
        IEnumerable<T> GetAll();
        T GetById(int code);
        void Edit(T entity);
        void Remove(T entity);
    }
}
