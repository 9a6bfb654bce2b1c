/*
 * CRUD contract for setting periods with a grid query per setting, a detail read, and the period
 * codes tied to one sub-evaluation within a setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppraisalSettingPeriodRepo<T> : IDisposable
    {
        void Add(T entity);
        void Edit(T entity);
        IQueryable<T> GetAllQueryable();
        IQueryable<T> GetAppraisalSettingPeriodGrid(int appraisalSettingCode);
        T GetById(int appraisalSettingPeriodCode);
        T GetDetails(int appraisalSettingPeriodCode);
        void Remove(T entity);
        /// <summary>
        /// The first parameter is a sub-evaluation code and the second is the appraisal setting
        /// code.
        /// </summary>
        List<int> GetPeriodCodesHaveValidSubEvaluation(int subEvaluationCod, int appraisalSettingCode);
    }
}
