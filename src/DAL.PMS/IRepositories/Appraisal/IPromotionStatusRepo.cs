/*
 * CRUD repository contract with a composable query and lookup by integer code.
 */
using System;
using System.Linq;

namespace DAL.PMS.IRepositories.Appraisal
{
    public interface IPromotionStatusRepo<T> : IDisposable
    {
        void Add(T entity);
        IQueryable<T> GetAll();
        T GetById(int code);
        void Edit(T entity);
        void Remove(T entity);
    }
}
