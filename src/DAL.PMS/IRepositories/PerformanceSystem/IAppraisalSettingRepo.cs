/*
 * Contract for appraisal settings that covers CRUD, search and detail queries, narrow updates of
 * audit fields and responsible users, and employee filtering. The filter methods take the
 * EmployeeFilter string or lists of employee codes, and they return employee models in a requested
 * language or plain codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.PMS.Model;
using SharedKernel.Global;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppraisalSettingRepo<T> : IDisposable
    {
        void Add(T entity);
        void Edit(T entity);
        /// <summary>
        /// Updates only the modifier and date by code, without loading or saving the whole setting.
        /// </summary>
        void UpdateAppraisalSettingAudit(int appraisalSettingCode, int modifiedBy, DateTime modificationDate);
        IQueryable<T> GetAllQueryable();
        IQueryable<T> GetAllSearch();
        T GetById(int appraisalSettingCode);
        T GetDetails(int appraisalSettingCode);
        T GetByIdWithoutRelation(int appraisalSettingCode);
        void Remove(T entity);
        List<EmployeeFilterModel> GetAppraisalSettingEmployeeFilter(string employeeFilter, Languages LanguageId);
        /// <summary>
        /// Produces a List&lt;int&gt; of in-filter codes in the shape GetListEmployeeOutFilter
        /// takes as listEmployeeInFilter.
        /// </summary>
        List<int> GetListEmployeeFilterCode(string employeeFilter);
        List<EmployeeFilterModel> GetListEmployeeOutFilter(List<int> listEmployeeInFilter, Languages LanguageId);
        /// <summary>
        /// Resolves employee display models from a list of codes in the requested language.
        /// </summary>
        List<EmployeeFilterModel> GetAppraisalSettingEmployeeInfo(List<int> employeeCodeList, Languages LanguageId);
        void UpdateAppraisalSettingUserResponsible(T entity);
        /// <summary>
        /// Returns the EvaluationCode of one setting as a plain int.
        /// </summary>
        int GetAppraisalSettingEvaluationCode(int appraisalSettingCode);
    }
}
