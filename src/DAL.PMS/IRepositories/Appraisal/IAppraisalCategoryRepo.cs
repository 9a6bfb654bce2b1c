/*
 * Contract for an int-keyed, disposable repository over T with IQueryable reads, plus SaveRange,
 * which stores a list of AppraisalCategoryDepartment rows rather than T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.PMS.Entities.Appraisal;

namespace DAL.PMS.IRepositories.Appraisal
{
    public interface IAppraisalCategoryRepo<T> : IDisposable
    {
        void Add(T entity);
        void Edit(T entity);
        IQueryable<T> GetAll();
        T GetById(int code);
        void Remove(T entity);
        void SaveRange(List<AppraisalCategoryDepartment> lstAppraisalCategoryDepartment);
    }
}
