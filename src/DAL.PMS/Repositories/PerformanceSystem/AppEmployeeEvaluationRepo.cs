/*
 * Reads appraisal data for a manager's evaluation screens in two ways: a raw SQL query run with
 * Dapper on the branch connection string, and LINQ queries over the injected PMSContext.
 * GetAllEmployeeEvaluation returns KPI completion rows for each sub-evaluation of a manager's
 * direct reports. The two period lookups return period details whose competency window covers a
 * given day. GetlistEmployeesCodeFromHierarchies narrows a candidate employee list to those the
 * user manages under each hierarchy user type, calling GetEmployeeMangerCode once per employee and
 * type. The repository owns the context and releases it in Dispose.
 */
using DAL.PMS.IRepositories.PerformanceSystem;
using DAL.PMS.Model;
using Dapper;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using DALTATO.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.ApplicationContext;
using SharedKernel.PMS;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppEmployeeEvaluationRepo : IAppEmployeeEvaluationRepo
    {
        /// <summary>
        /// Every LINQ method reads through this field, but the Dapper query in
        /// GetAllEmployeeEvaluation does not use it. Dispose sets it to null.
        /// </summary>
        private PMSContext _context;
        public AppEmployeeEvaluationRepo(PMSContext context)
        {
            _context = context;
        }
        #region "Dispose"
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases the context only when called with disposing true; the null check makes a
        /// repeated Dispose a no-op.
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
        #endregion
        /// <summary>
        /// Returns one row per sub-evaluation of each employee whose EmployeesExtend.ManagerCode
        /// equals employeeCode. Rows are limited to employee periods of the given appraisal setting
        /// with Status 1 and ordered by employee code.
        /// </summary>
        public List<EmployeeEvaluationModel> GetAllEmployeeEvaluation(int employeeCode, int appraisalSettingCode, Languages LanguageId)
        {
            StringBuilder stringBuilder = new StringBuilder();


            stringBuilder.AppendLine(" select emp.EmployeeCode, empSubEvaluation.AppraisalEmployeeSubEvaluationCode, ");
            // When the LanguageId parameter is 1, every name column comes from Arabic_Name,
            // otherwise from Name. The enum is cast to int in the parameter dictionary, so this
            // comparison is numeric.
            stringBuilder.AppendLine(" CASE WHEN @LanguageId = 1 THEN subEvaluation.Arabic_Name ELSE subEvaluation.Name END AS SubEvaluationName, ");
            stringBuilder.AppendLine(" CASE WHEN @LanguageId = 1 THEN emp.Arabic_Name ELSE emp.Name END AS EmployeeName, ");
            stringBuilder.AppendLine(" CASE WHEN @LanguageId = 1 THEN p.Arabic_Name ELSE p.Name END AS PositionName, ");
            stringBuilder.AppendLine(" CASE WHEN @LanguageId = 1 THEN department.Arabic_Name ELSE department.Name END AS DepartmentName, ");
            stringBuilder.AppendLine(" CASE WHEN @LanguageId = 1 THEN settingPeriod.Arabic_Name ELSE settingPeriod.Name END AS PeriodName, ");
            // KPIPercentage is the share of the sub-evaluation's KPI rows that have a Result: with
            // 4 KPIs of which 3 have a Result, 3 * 100.0 / 4 = 75.00. Multiplying by 100.0 makes
            // the division decimal, so 3/4 is not truncated to 0.
            stringBuilder.AppendLine(" CAST(SUM(CASE WHEN employeeKPI.Result IS NOT NULL THEN 1 ELSE 0 END) * 100.0 / COUNT(employeeKPI.AppraisalEmployeeKPICode) AS DECIMAL(5, 2)) AS KPIPercentage ");


            stringBuilder.AppendLine(" from [PMS].AppraisalEmployeeSubEvaluations empSubEvaluation ");
            // These inner joins drop sub-evaluations with no KPI rows, and any employee lacking an
            // extend, position or department row.
            stringBuilder.AppendLine(" inner join [PMS].AppraisalEmployeeKPIs employeeKPI on employeeKPI.AppraisalEmployeeSubEvaluationCode=empSubEvaluation.AppraisalEmployeeSubEvaluationCode ");
            stringBuilder.AppendLine(" inner join [PMS].SubEvaluations subEvaluation on subEvaluation.SubEvaluationCode=empSubEvaluation.SubEvaluationCode ");
            stringBuilder.AppendLine(" inner join [PMS].AppraisalEmployeeperiods employeeperiod on employeeperiod.AppraisalEmployeeperiodCode=empSubEvaluation.AppraisalEmployeeperiodCode ");
            stringBuilder.AppendLine(" inner join [PMS].AppraisalSettingPeriods settingPeriod on settingPeriod.AppraisalSettingPeriodCode=employeeperiod.AppraisalperiodCode ");

            stringBuilder.AppendLine("  ");

            stringBuilder.AppendLine(" inner join Employees emp on emp.EmployeeCode=empSubEvaluation.EmployeeCode ");
            stringBuilder.AppendLine(" inner join EmployeesExtend empExtend on empExtend.EmployeeExtendCode=emp.EmployeeCode ");
            stringBuilder.AppendLine(" inner JOIN Positions p ON p.PositionCode = emp.PositionCode ");
            stringBuilder.AppendLine(" inner JOIN Departments department ON department.DepartmentCode = emp.DepartmentCode ");
            stringBuilder.AppendLine(" where   empExtend.ManagerCode=@employeeCode ");
            stringBuilder.AppendLine(" and  employeeperiod.AppraisalSettingCode =@appraisalSettingCode  and employeeperiod.Status=1");
           
                // Every non-aggregated column in the select list, including both language variants
                // of each name, must appear here for the CASE expressions to be valid.
                stringBuilder.AppendLine("  GROUP BY  ");
            stringBuilder.AppendLine(" emp.EmployeeCode,emp.Arabic_Name, emp.Name, p.Arabic_Name, p.Name, ");
            stringBuilder.AppendLine(" department.Arabic_Name, department.Name, ");
            stringBuilder.AppendLine(" settingPeriod.Arabic_Name, settingPeriod.Name, ");
            stringBuilder.AppendLine(" empSubEvaluation.AppraisalEmployeeSubEvaluationCode , ");
            stringBuilder.AppendLine(" subEvaluation.Name,subEvaluation.Arabic_Name ");
            stringBuilder.AppendLine(" HAVING  ");
            // Keeps the KPIPercentage divisor above zero for every returned group.
            stringBuilder.AppendLine(" COUNT(employeeKPI.AppraisalEmployeeKPICode) > 0 ");
            stringBuilder.AppendLine(" ORDER BY  ");
            stringBuilder.AppendLine(" emp.EmployeeCode; ");
            // The keys match the @ names in the SQL without the prefix, so the values are bound to
            // those parameters by name.
            Dictionary<string, dynamic> param = new Dictionary<string, dynamic>()
            {
                { "LanguageId", (int)LanguageId },
                { "employeeCode", employeeCode},
                 { "appraisalSettingCode",appraisalSettingCode }
            };
            // Runs on ConnectionManager.BranchConnectionString rather than through _context, so
            // this method does not depend on whether the repository has been disposed.
            List<EmployeeEvaluationModel> result = DapperDataLayer.Query<EmployeeEvaluationModel>(ConnectionManager.BranchConnectionString, stringBuilder.ToString(), param).ToList();
            return result;
        }
        /// <summary>
        /// Finds period details of the setting whose competency window contains the day of date,
        /// with both ends inclusive. Time of day is dropped on both sides, so a window that ends on
        /// the same day as date still matches. Details lacking either date never match.
        /// </summary>
        public List<AppraisalSettingPeriodDetail> GetlistAppraisalSettingPeriodDetail(int appraisalSettingCode, DateTime date)
        {
            return _context.AppraisalSettingPeriodDetails.Where(p => p.AppraisalSettingPeriod.AppraisalSettingCode == appraisalSettingCode && p.CompetencyFromDate.HasValue && p.CompetencyToDate.HasValue &&
              p.CompetencyFromDate.Value.Date <= date.Date && p.CompetencyToDate.Value.Date >= date.Date).ToList();
        }
        /// <summary>
        /// Gathers the hierarchy user types configured for the appraisal setting detail. For each
        /// type it then keeps the entries of subEmployees whose manager under that type is the
        /// security user. Results are appended per type in the order the types are read, so an
        /// employee the user manages under two types appears twice. A user with no EmployeeCode is
        /// compared as 0.
        /// </summary>
        public List<int> GetlistEmployeesCodeFromHierarchies(SecurityUser securityUser, int appraisalSettingDetailCode, List<int> subEmployees)
        {
            var UserTypeCodeList = _context.CompetencyManagerHierarchies
           .Where(p => appraisalSettingDetailCode == p.CompetencyManagerEvaluation.CompetencyTypeSettingDetail.CompetencyTypeSetting.CompetencySetting.AppraisalSettingDetailCode)
           .Select(p => p.UserTypeCode).ToList();


            List<int> SubordinateEmployees = new List<int>();

            //to get all List code in hierarchy level
            foreach (var item in UserTypeCodeList)
            {
                // Each call issues one manager lookup per employee in subEmployees, so the total
                // number of database round trips is the number of types times the number of
                // employees.
                List<int> Subordinate = GetListEmployeeForUserType(subEmployees, securityUser.EmployeeCode.GetValueOrDefault(), item);

                SubordinateEmployees.AddRange(Subordinate);
            }
            return SubordinateEmployees;
        }
        private List<int> GetListEmployeeForUserType(List<int> subEmployees, int managerEmployeeCode, int userType)
        {
            // A null manager code never equals an int, so employees with no manager under this
            // type are dropped.
            return subEmployees.Where(p => GetEmployeeMangerCode(p, userType) == managerEmployeeCode).ToList();
        }
        /// <summary>
        /// Resolves the manager code of employeeId for one user type. It reads the matching manager
        /// field on the employee's section, department, division, location, extend row, org unit,
        /// general type or project. It returns null for a user type with no case, an unknown
        /// employee, or a missing link.
        /// </summary>
        public int? GetEmployeeMangerCode(int employeeId, int userType)
        {
            int? MangerCode = null;
            switch (userType)
            {
                case (int)ApplicationEnums.UsersType.Manager:
                    {

                        MangerCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Section.ManagerCode).FirstOrDefault();
                    }
                    break;

                case (int)ApplicationEnums.UsersType.MGR_OTHER:
                    {

                        MangerCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.EmployeesExtend.ManagerCode).FirstOrDefault();
                    }
                    break;



                case (int)ApplicationEnums.UsersType.Department_Manager:
                    {

                        MangerCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Section.Department.ManagerCode).FirstOrDefault();
                    }
                    break;
                case (int)ApplicationEnums.UsersType.Division_Manager:
                    {

                        MangerCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Section.Department.Division.ManagerCode).FirstOrDefault();
                    }
                    break;

                case (int)ApplicationEnums.UsersType.Location_Manager:
                    {

                        MangerCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Location.ManagerCode).FirstOrDefault();
                    }
                    break;

                case (int)ApplicationEnums.UsersType.Location_SecondManger:
                    {

                        MangerCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Section.ManagerCode2).FirstOrDefault();
                    }
                    break;

                case (int)ApplicationEnums.UsersType.MGR_OTHER2:
                    {

                        MangerCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.EmployeesExtend.ManagerCode2).FirstOrDefault();
                    }
                    break;


                case (int)ApplicationEnums.UsersType.Org4:
                    {
                        // The Org4 to Org9 cases first read the employee's string org code and
                        // query the org table only when that code is non-empty; otherwise the
                        // result stays null.
                        var org4Code = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Org4Code).FirstOrDefault();
                        if (!string.IsNullOrEmpty(org4Code))
                        {
                            MangerCode = _context.Org4.Where(e => e.Org4Code == org4Code).Select(e => e.ManagerCode).FirstOrDefault();
                        }

                    }
                    break;

                case (int)ApplicationEnums.UsersType.Org5:
                    {
                        var org5Code = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Org5Code).FirstOrDefault();
                        if (!string.IsNullOrEmpty(org5Code))
                        {
                            MangerCode = _context.Org5.Where(e => e.Org5Code == org5Code).Select(e => e.ManagerCode).FirstOrDefault();
                        }
                    }
                    break;

                case (int)ApplicationEnums.UsersType.Org6:
                    {
                        var org6Code = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Org6Code).FirstOrDefault();
                        if (!string.IsNullOrEmpty(org6Code))
                        {
                            MangerCode = _context.Org6.Where(e => e.Org6Code == org6Code).Select(e => e.ManagerCode).FirstOrDefault();
                        }
                    }
                    break;


                case (int)ApplicationEnums.UsersType.Org7:
                    {
                        var org7Code = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Org7Code).FirstOrDefault();
                        if (!string.IsNullOrEmpty(org7Code))
                        {
                            MangerCode = _context.Org7.Where(e => e.Org7Code == org7Code).Select(e => e.ManagerCode).FirstOrDefault();
                        }
                    }
                    break;

                case (int)ApplicationEnums.UsersType.Org8:
                    {
                        var org8Code = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Org8Code).FirstOrDefault();
                        if (!string.IsNullOrEmpty(org8Code))
                        {
                            MangerCode = _context.Org8.Where(e => e.Org8Code == org8Code).Select(e => e.ManagerCode).FirstOrDefault();
                        }
                    }
                    break;

                case (int)ApplicationEnums.UsersType.Org9:
                    {
                        var org9Code = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Org9Code).FirstOrDefault();
                        if (!string.IsNullOrEmpty(org9Code))
                        {
                            MangerCode = _context.Org9.Where(e => e.Org9Code == org9Code).Select(e => e.ManagerCode).FirstOrDefault();
                        }
                    }
                    break;

                case (int)ApplicationEnums.UsersType.Employees_GeneralType:
                    {
                        var generalTypeCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.GeneralTypeCode).FirstOrDefault();

                        // The general type code is nullable, so the second query runs only when
                        // the employee has one.
                        if (generalTypeCode.HasValue)
                        {
                            MangerCode = _context.GeneralTypes.Where(e => e.GeneralTypeCode == generalTypeCode).Select(e => e.ManagerCode).FirstOrDefault();
                        }
                    }
                    break;
                case (int)ApplicationEnums.UsersType.Project:
                    {
                        // Reads the employee's project codes as a list and takes the manager of
                        // the first matching project. For an unknown employee the list is empty
                        // and the result stays null.
                        var listProjectCode = _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.ProjectCode).ToList();

                        if (listProjectCode != null && listProjectCode.Count > 0)
                        {
                            MangerCode = _context.Projects.Where(e => listProjectCode.Contains(e.ProjectCode)).Select(e => e.ManagerCode).FirstOrDefault();
                        }
                    }
                    break;





            }

            return MangerCode;
        }

        /// <summary>
        /// Applies the same inclusive day-window filter as GetlistAppraisalSettingPeriodDetail, but
        /// matches on the period detail's own AppraisalSettingDetailCode rather than through its
        /// period's setting.
        /// </summary>
        public List<AppraisalSettingPeriodDetail> GetlistAppraisalSettingDetailPeriod(int appraisalSettingDetailCode, DateTime date)
        {
            return _context.AppraisalSettingPeriodDetails.Where(p => p.AppraisalSettingDetailCode == appraisalSettingDetailCode && p.CompetencyFromDate.HasValue && p.CompetencyToDate.HasValue &&
                       p.CompetencyFromDate.Value.Date <= date.Date && p.CompetencyToDate.Value.Date >= date.Date).ToList();
        }

    }

}
