/*
 * Supplies lookups for the performance system: reports, active users and department managers,
 * email templates, employee and user display info, evaluation types and rating degrees, plus
 * staging of notifications. Most lookups run raw SQL through Dapper, some against the branch
 * connection string and some against the EF Core context's own connection; evaluation types and
 * notifications go through the context instead. Localised columns are chosen in SQL by the
 * LanguageId parameter: a value of 1 selects Arabic_Name, and anything else selects Name. Methods
 * taking code lists return an empty list without querying when the list is empty.
 */
using Dapper;
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.Appraisal;
using DAL.PMS.IRepositories.PerformanceSystem;
using DAL.PMS.Model;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using DALTATO.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class PerformanceSysCommonRepo : IPerformanceSysCommonRepo
    {
        private PMSContext _context;

        public PerformanceSysCommonRepo(PMSContext context)
        {
            _context = context;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }
        /// <summary>
        /// Disposes the injected context itself, so the caller's context becomes unusable; because
        /// the field is then null, later calls that reach _context throw NullReferenceException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;

        }

        /// <summary>
        /// Returns every report linked through ReportsAppModules to one fixed module code; Dapper
        /// maps the columns onto ReportModel by name.
        /// </summary>
        public List<ReportModel> GetReports()
        {
            string query = "select * from Reports where ReportCode in( select ReportCode from ReportsAppModules where  AppModuleCode=8) ";

            var reports = DapperDataLayer.Query<ReportModel>(ConnectionManager.BranchConnectionString, query);
            return reports.ToList();
        }

        /// <summary>
        /// Only the first row is kept, and the result is null when no report has the code.
        /// </summary>
        public ReportModel GetReportById(int reportCode)
        {
            string query = $"select * from Reports where [ReportCode]={reportCode} ";

            var reports = DapperDataLayer.Query<ReportModel>(ConnectionManager.BranchConnectionString, query);
            return reports.FirstOrDefault();
        }

        public List<ReportModel> GetReports(List<int> reportCodeList)
        {
            // An empty list joins to an empty string and returns early, since In() is not valid
            // SQL; for codes 3 and 7 the clause becomes In(3,7).
            string reportCodeString = string.Join(",", reportCodeList);
            if (reportCodeString == "") return [];

            string query = "select * from Reports where [ReportCode]In(" + reportCodeString + ") ";

            var reports = DapperDataLayer.Query<ReportModel>(ConnectionManager.BranchConnectionString, query);
            return reports.ToList();
        }

        public List<SecurityUserCustomModel> GetSecurityUserList(Languages LanguageId)
        {

            var query = new StringBuilder();

            query.AppendLine(" select securityUser.SecurityUserCode, ");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN securityUser.Arabic_Name ELSE securityUser.Name END AS UserName ");
            query.AppendLine(" FROM SecurityUser securityUser ");
            query.AppendLine(" where  IsActive=1");

            // The Languages value is cast to int so that SQL can compare it with 1; only users
            // with IsActive=1 are returned.
            var parameters = new Dictionary<string, object>() { { @"LanguageId", (int)LanguageId } };

            var securityUserList = DapperDataLayer.Query<SecurityUserCustomModel>(ConnectionManager.BranchConnectionString, query.ToString(), parameters);
            return securityUserList.ToList();
        }

        public List<SecurityUserCustomModel> GetSecurityUserByDepartmentCode(Languages LanguageId, string departmentCode)
        {

            var query = new StringBuilder();

            query.AppendLine(" select securityUser.SecurityUserCode, ");
            // UserName is built as employee code, ' _ ', then the localised name, so employee E5
            // comes back as 'E5 _ ' followed by their name.
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN CONCAT(securityUser.EmployeeCode, ' _ ', securityUser.Arabic_Name) ELSE CONCAT(securityUser.EmployeeCode, ' _ ', securityUser.Name) END AS UserName, ");
            query.AppendLine("  CASE WHEN  @LanguageId = 1 THEN p.Arabic_Name ELSE p.Name END AS PositionName,  ");
            query.AppendLine("  e.DepartmentCode,e.PositionCode ");
            query.AppendLine(" FROM SecurityUser securityUser ");
            // The inner joins drop users with no employee row or no position, and both the user
            // and the employee must be active.
            query.AppendLine(" Inner JOIN Employees e ON e.EmployeeCode = securityUser.EmployeeCode ");
            query.AppendLine("  Inner JOIN Positions p ON e.PositionCode = p.PositionCode ");
            query.AppendLine(" where e.DepartmentCode =@departmentCode");
            query.AppendLine(" and  securityUser.IsActive=1");
            query.AppendLine(" and e.Active=1");

            var parameters = new Dictionary<string, object>() { { @"LanguageId", (int)LanguageId }, { "departmentCode", departmentCode } };

            var securityUserList = DapperDataLayer.Query<SecurityUserCustomModel>(ConnectionManager.BranchConnectionString, query.ToString(), parameters);
            return securityUserList.ToList();
        }

        public List<SecurityUserCustomModel> GetMangersByDepartmentCode(Languages LanguageId, string departmentCode)
        {

            var query = new StringBuilder();

            // Unions three kinds of manager for the department: managers of the division that owns
            // it, the department's own manager, and managers of its sections. UNION plus the outer
            // DISTINCT collapse identical rows, so someone found by two branches with the same
            // columns appears once.
            query.AppendLine("select DISTINCT * from (  ");
            query.AppendLine(" (select  DISTINCT SecurityUser.SecurityUserCode as SecurityUserCode ,  ");
            query.AppendLine("CASE WHEN @LanguageId = 1 THEN SecurityUser.Arabic_Name ELSE SecurityUser.Name END AS UserName,  ");
            query.AppendLine("CASE WHEN  @LanguageId =1 THEN PositionDep.Arabic_Name ELSE PositionDep.Name END AS PositionName, ");
            // This first branch reports the manager's own department rather than the requested
            // one, so its row can differ from the other branches' rows for the same user.
            query.AppendLine(" emp.DepartmentCode,PositionDep.PositionCode ");
            query.AppendLine("FROM SecurityUser SecurityUser ");
            query.AppendLine(" inner JOIN  Employees emp ON emp.EmployeeCode = SecurityUser.EmployeeCode  ");
            query.AppendLine(" inner JOIN  Divisions division ON division.ManagerCode = emp.EmployeeCode  ");
            query.AppendLine(" inner JOIN  Departments dep ON dep.DivisionCode = division.DivisionCode");
            query.AppendLine(" inner JOIN Positions PositionDep ON PositionDep.PositionCode = emp.PositionCode");
            query.AppendLine(" where dep.DepartmentCode= @departmentCode and SecurityUser.IsActive=1)");
            query.AppendLine(" union  ");
            query.AppendLine("(select  DISTINCT  ");
            query.AppendLine("  SecurityUser.SecurityUserCode as SecurityUserCode ,  ");
            query.AppendLine(" CASE WHEN   @LanguageId =1 THEN SecurityUser.Arabic_Name ELSE SecurityUser.Name END AS UserName, ");
            query.AppendLine(" CASE WHEN   @LanguageId =1 THEN PositionDep.Arabic_Name ELSE PositionDep.Name END AS PositionName, dep.DepartmentCode,PositionDep.PositionCode  ");
            query.AppendLine(" FROM SecurityUser SecurityUser ");
            query.AppendLine(" inner JOIN  Employees emp ON emp.EmployeeCode = SecurityUser.EmployeeCode ");
            query.AppendLine(" inner JOIN  Departments dep ON dep.ManagerCode = emp.EmployeeCode ");
            query.AppendLine(" inner JOIN  Divisions division ON division.DivisionCode = dep.DivisionCode ");
            query.AppendLine(" inner JOIN Positions PositionDep ON PositionDep.PositionCode = emp.PositionCode ");
            query.AppendLine("  where dep.DepartmentCode= @departmentCode and SecurityUser.IsActive=1)");
            query.AppendLine("union ");
            query.AppendLine("  (select  DISTINCT  SecurityUser.SecurityUserCode as SecurityUserCode,  ");
            query.AppendLine("  CASE WHEN   @LanguageId =1 THEN SecurityUser.Arabic_Name ELSE SecurityUser.Name END AS UserName, ");
            query.AppendLine("  CASE WHEN   @LanguageId =1 THEN PositionDep.Arabic_Name ELSE PositionDep.Name END AS PositionName, section.DepartmentCode,PositionDep.PositionCode");
            query.AppendLine(" FROM SecurityUser SecurityUser ");
            query.AppendLine(" inner JOIN  Employees emp ON emp.EmployeeCode = SecurityUser.EmployeeCode ");
            query.AppendLine(" inner JOIN  Sections section ON section.ManagerCode = emp.EmployeeCode ");
            query.AppendLine(" inner JOIN Positions PositionDep ON PositionDep.PositionCode = emp.PositionCode");
            query.AppendLine(" where section.DepartmentCode=@departmentCode and SecurityUser.IsActive=1)");
            query.AppendLine("  ) as res ");
            query.AppendLine("  ");

            var parameters = new Dictionary<string, object>() { { @"LanguageId", (int)LanguageId }, { "departmentCode", departmentCode } };

            var securityUserList = DapperDataLayer.Query<SecurityUserCustomModel>(ConnectionManager.BranchConnectionString, query.ToString(), parameters);
            return securityUserList.ToList();
        }

        public EmailTemplateModel GetEmailTemplate(int templateTypeCode)
        {

            // The code is compared as a quoted literal; the first matching template is returned,
            // or null when none exists.
            string query = $"select Subject,Body,SubjectAppendCode,EmailTemplateTypeCode from EmailTemplate  where EmailTemplateTypeCode='{templateTypeCode}'";

            var emailTemplates = DapperDataLayer.Query<EmailTemplateModel>(ConnectionManager.BranchConnectionString, query);
            return emailTemplates.FirstOrDefault();
        }

        public void AddNotification(Notification entity)
        {
            // Only stages the notification on the context; it is written when the context is
            // saved.
            _context.Notifications.Add(entity);
        }

        public List<EmployeeFilterModel> GetEmployeeNameAndPositionInfo(List<int> employeeCodeList, Languages LanguageId)
        {
            string lst = string.Join(",", employeeCodeList);
            if (lst == "") return [];
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT  CASE WHEN @LanguageId = 1 THEN e.Arabic_Name ELSE e.Name END AS EmployeeName,");
            sb.AppendLine(" e.EmployeeCode as EmployeeCode, ");
            sb.AppendLine(" CASE WHEN @LanguageId = 1 THEN  p.Arabic_Name ELSE  p.Name END AS PositionName,");
            sb.AppendLine(" CASE WHEN  @LanguageId = 1 THEN dep.Arabic_Name ELSE dep.Name END AS DepartmentName ,");
            sb.AppendLine(" e.PositionCode as PositionCode");
            sb.AppendLine("  FROM Employees e");
            // Employees without a position still appear, with a null PositionName, through the
            // LEFT JOIN, but the inner join drops anyone whose department row is missing.
            sb.AppendLine("  LEFT JOIN Positions p ON e.PositionCode = p.PositionCode");
            sb.AppendLine(" inner JOIN  Departments dep ON dep.DepartmentCode = e.DepartmentCode ");
            sb.AppendLine($" WHERE e.EmployeeCode in({lst})");
            var parameters = new Dictionary<string, object>() { { @"LanguageId", (int)LanguageId } };
            // Runs on the EF Core context's connection rather than on the branch connection string
            // used by the methods above.
            var employeeNameInfo = DapperDataLayer.Query<EmployeeFilterModel>(this._context.Database.GetConnectionString(), sb.ToString(), parameters);
            return employeeNameInfo.ToList();
        }

        public List<AppEvaluationType> GetEvaluationTypes()
        {
                // Filters on IsActive in the database and loads the result immediately.
                return _context.AppEvaluationTypes.Where(p => p.IsActive).ToList();
        }

        public List<LookupModel> GetDegrees()
        {

            var query = new StringBuilder();

            query.AppendLine("SELECT Arabic_Name As LookupNameAr, name As LookupName ,");
            query.AppendLine(" CASE ");
            // Each of the five rating label keys maps to a code from 1 to 5, so
            // AppEvaluationRating3 gives LookupCode 3; the WHERE clause keeps only those five
            // keys.
            query.AppendLine(" WHEN LabelKey = 'AppEvaluationRating1' THEN 1 ");
            query.AppendLine(" WHEN LabelKey = 'AppEvaluationRating2' THEN 2 ");
            query.AppendLine(" WHEN LabelKey = 'AppEvaluationRating3' THEN 3 ");
            query.AppendLine(" WHEN LabelKey = 'AppEvaluationRating4' THEN 4 ");
            query.AppendLine(" WHEN LabelKey = 'AppEvaluationRating5' THEN 5 ");
            query.AppendLine(" ELSE NULL ");
            query.AppendLine(" END AS LookupCode ");
            query.AppendLine(" FROM [dbo].[LabelsName] ");
            query.AppendLine(" WHERE LabelKey IN ('AppEvaluationRating1', 'AppEvaluationRating2', 'AppEvaluationRating3', 'AppEvaluationRating4', 'AppEvaluationRating5') ");


            // The query takes no parameters, so null is passed.
            var degrees = DapperDataLayer.Query<LookupModel>(this._context.Database.GetConnectionString(), query.ToString(), null);
            return degrees.ToList();
        }

        public List<SecurityUserInfoModel> GetSecurityUserInfo(List<int> securityUserCodeList, Languages LanguageId)
        {
            string securityUserCodeString = string.Join(",", securityUserCodeList);
            if (securityUserCodeString == "") return [];

            var query = new StringBuilder();
            query.AppendLine(" Select SecurityUser.SecurityUserCode as SecurityUserCode , ");
            query.AppendLine(" CASE WHEN  @LanguageId = 1 THEN SecurityUser.Arabic_Name ELSE SecurityUser.Name END AS UserName,   ");
            query.AppendLine(" CASE WHEN  @LanguageId = 1 THEN position.Arabic_Name ELSE position.Name END AS PositionName, ");
            query.AppendLine(" CASE WHEN  @LanguageId = 1 THEN dep.Arabic_Name ELSE dep.Name END AS DepartmentName");
            query.AppendLine(" FROM SecurityUser SecurityUser ");
            // Although Employees is left-joined, the inner joins on department and position need
            // emp's columns, so users with no employee row are still excluded.
            query.AppendLine(" left JOIN  Employees emp ON emp.EmployeeCode = SecurityUser.EmployeeCode  ");
            query.AppendLine(" inner JOIN  Departments dep ON dep.DepartmentCode = emp.DepartmentCode ");
            query.AppendLine(" inner JOIN Positions position ON position.PositionCode = emp.PositionCode ");
            // Codes are inlined as a comma-separated list; the early return above keeps the list
            // from being empty.
            query.AppendLine($" Where  SecurityUser.SecurityUserCode in ({securityUserCodeString}) ");

            var parameters = new Dictionary<string, object>() { { @"LanguageId", (int)LanguageId } };
            var securityUserInfo = DapperDataLayer.Query<SecurityUserInfoModel>(this._context.Database.GetConnectionString(), query.ToString(), parameters);
            return securityUserInfo.ToList();
        }
    }
}
