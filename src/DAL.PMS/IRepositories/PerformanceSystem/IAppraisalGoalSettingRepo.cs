/*
 * Contract for a disposable goal-setting repository over T: add, targeted updates that set the
 * modifier and modification date or the sent flag of one row by code, queryable reads, and three
 * single-row reads differing in how much related data they load. Lookups map a goal detail code to
 * its goal setting code or evaluation code, and check whether an appraisal setting is used by any
 * goal.
 */
using System;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppraisalGoalSettingRepo<T> : IDisposable
    {
        void Add(T entity);
        void UpdateAppraisalGoalSettingAudit(int appraisalGoalSettingCode, int modifiedBy, DateTime modificationDate);
        void UpdateAppraisalGoalSettingIsSent(int appraisalGoalSettingCode);
        IQueryable<T> GetAllQueryable();
        IQueryable<T> GetAllSearch();
        T GetById(int appraisalGoalSettingCode);
        T GetDetails(int appraisalGoalSettingCode);
        T GetByIdWithoutRelation(int appraisalGoalSettingCode);
        int GetAppraisalSettingGoalCodeByDetaileCode(int appraisalSettingGoalDetailCode);
        bool CheckAppraisalSettingUsedInGoal(int appraisalSettingCode);
        int GetAppSettingEvaluationCodeByGoalDetailCode(int appraisalSettingGoalDetailCode);
    }
}
