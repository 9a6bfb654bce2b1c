/*
 * Contract for employee KPI rows. It offers a composable query, saved KPIs as models for a
 * setting, sub-evaluation, KPI element and objective detail, an existence check, narrow updates
 * and bulk insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.PMS.Model;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppraisalEmployeeKPIRepo<T> : IDisposable
    {
        IQueryable<T> GetAllQueryable();
        List<AppraisalEmployeeKPIModel> GetSavedAppraisalEmployeeKPIs(int appraisalSettingCode, int subEvaluationCode, int kpiElementCode, int objectiveDetailCode);
        bool CheckExistSavedAnyData(int appraisalSettingCode, int kPIElementCode, int appraisalGoalObjectiveDetailCode);
        /// <summary>
        /// Changes only the weight, as a float, on the row with that code, rather than saving a
        /// whole entity.
        /// </summary>
        void UpdateKPIWeight(int appraisalEmployeeKPICode, float weight);
        void UpdateCheckReferenceResult(T entity);
        void AddRange(ICollection<T> entities);
    }
}
