/*
 * Declares shared lookups for the performance system: reports, security users, managers by
 * department, employee name and position info, email templates, evaluation types, degrees and
 * security user info. It also declares adding a notification, and the interface is disposable like
 * the entity repositories.
 */
using System;
using System.Collections.Generic;
using DAL.PMS.Entities;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.Model;
using SharedKernel.Global;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IPerformanceSysCommonRepo : IDisposable
    {
        /// <summary>
        /// The parameterless overload takes no report-code filter; the list overload below narrows
        /// the result to the given report codes.
        /// </summary>
        List<ReportModel> GetReports();
        ReportModel GetReportById(int reportCode);
        List<ReportModel> GetReports(List<int> reportCodeList);
        /// <summary>
        /// Methods that take Languages receive Arabic (1) or English (2), the only two members that
        /// enum defines.
        /// </summary>
        List<SecurityUserCustomModel> GetSecurityUserList(Languages LanguageId);
        List<SecurityUserCustomModel> GetSecurityUserByDepartmentCode(Languages LanguageId, string departmentCode);
        List<SecurityUserCustomModel> GetMangersByDepartmentCode(Languages LanguageId, string departmentCode);
        EmailTemplateModel GetEmailTemplate(int templateTypeCode);
        void AddNotification(Notification entity);
        List<EmployeeFilterModel> GetEmployeeNameAndPositionInfo(List<int> employeeCodeList, Languages LanguageId);
        List<AppEvaluationType> GetEvaluationTypes();
        List<LookupModel> GetDegrees();
        List<SecurityUserInfoModel> GetSecurityUserInfo(List<int> securityUserCodeList, Languages LanguageId);
    }
}
