/*
 * Contract for the employees assigned to an appraisal setting. It offers bulk add, a save scoped
 * to a setting, queries by setting or by setting and sub-evaluation, the rows flagged IsOutFilter,
 * and an existence check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppraisalSettingEmployeeRepo<T> : IDisposable
    {
        void Add(List<T> entities);
        /// <summary>
        /// Unlike Add, this takes the setting code along with the list.
        /// </summary>
        void Save(int appraisalSettingCode, List<T> entities);
        IQueryable<T> GetAppSettingEmpByAppraisalSettingCode(int appraisalSettingCode);
        List<T> GetAppSettingEmpIsOutFilter(int appraisalSettingCode);
        List<int> GetListAppSettingEmpCodeSavedFromOutFilter(int appraisalSettingCode);
        /// <summary>
        /// Returns only codes, while the next method returns whole rows for the same setting and
        /// sub-evaluation lookup.
        /// </summary>
        List<int> GetEmployeesCodeBySettingCodeAndSubEvaluation(int appraisalSettingCode, int subEvaluation);
        List<T> GetEmployeesBySettingCodeAndSubEvaluation(int appraisalSettingCode, int subEvaluation);
        bool CheckAppraisalSettingSubHaveEmployees(int appraisalSettingCode, int subEvaluation);
    }
}
