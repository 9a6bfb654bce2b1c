/*
 * CRUD contract with a composable query, plus a lookup that returns EmployeeEvaluation rows
 * filtered by type, period, department, section, positions and an optional division.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.PMS.Entities.Appraisal;

namespace DAL.PMS.IRepositories.Appraisal
{
    public interface IEmployeeEvaluationCategoryRepo<T> : IDisposable
    {
        void Add(T entity);
        IQueryable<T> GetAll();
        T GetById(int code);
        void Edit(T entity);
        void Remove(T entity);
        List<EmployeeEvaluation> GetEmployeeEvaluationList(int evaluationTypeCode, int evaluationPeriodCode, string departmentCode, string SectionCode, List<int> empPositionList, string divisionCode = "");
    }
}
