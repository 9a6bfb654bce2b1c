/*
 * CRUD repository contract that adds bulk insert and three ways to remove: by entity, by
 * department code string, or by predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DAL.PMS.IRepositories.Appraisal
{
    public interface IDepartmentRelationshipRepo<T> : IDisposable
    {
        void Add(T entity);
        IQueryable<T> GetAll();
        T GetById(int code);
        IEnumerable<T> GetByIds(List<int> codes);
        void Edit(T entity);
        void Remove(T entity);
        void Remove(string departmentCode);
        /// <summary>
        /// Taking an Expression rather than a plain delegate lets an implementation translate the
        /// filter into a query.
        /// </summary>
        void Remove(Expression<Func<T, bool>> predicate);
        void Add(IList<T> entities);
    }
}
