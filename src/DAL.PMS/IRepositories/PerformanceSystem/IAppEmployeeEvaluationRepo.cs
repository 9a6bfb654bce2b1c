/*
 * Query contract for employee appraisal work. It returns evaluation models for one employee under
 * a setting in a chosen language, period details for a setting or for a setting detail at a given
 * date, the employee codes reached from a user's hierarchies, and a manager lookup by user type.
 */
using System;
using System.Collections.Generic;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.Model;
using SharedKernel.Global;
using SharedKernel.Global.Entities;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppEmployeeEvaluationRepo : IDisposable
    {
        List<EmployeeEvaluationModel> GetAllEmployeeEvaluation(int employeeCode, int appraisalSettingCode, Languages LanguageId);
        List<AppraisalSettingPeriodDetail> GetlistAppraisalSettingPeriodDetail(int appraisalSettingCode, DateTime date);
        /// <summary>
        /// Takes the current SecurityUser and a list of sub-employee codes along with the setting
        /// detail code.
        /// </summary>
        List<int> GetlistEmployeesCodeFromHierarchies(SecurityUser securityUser, int appraisalSettingDetailCode, List<int> subEmployees);
        int? GetEmployeeMangerCode(int employeeId, int userType);
        /// <summary>
        /// Returns the same type as GetlistAppraisalSettingPeriodDetail but is keyed by setting
        /// detail instead of setting.
        /// </summary>
        List<AppraisalSettingPeriodDetail> GetlistAppraisalSettingDetailPeriod(int appraisalSettingDetailCode, DateTime date);
    }
}
