/*
 * CRUD contract with enumerable GetAll. It mirrors IEmployeeEvaluationCategoryRepo, because it
 * returns EmployeeEvaluationCategory rows for the same filters but takes no division code.
 */
using System;
using System.Collections.Generic;
using DAL.PMS.Entities.Appraisal;

namespace DAL.PMS.IRepositories.Appraisal
{
    public interface IEmployeeEvaluationRepo<T> : IDisposable
    {
        void Add(T entity);
        IEnumerable<T> GetAll();
        T GetById(int code);
        void Edit(T entity);
        void Remove(T entity);
        List<EmployeeEvaluationCategory> GetEvaluationCategoryList(int evaluationTypeCode, int evaluationPeriodCode, string departmentCode, string SectionCode, List<int> empPositionList);
    }
}
