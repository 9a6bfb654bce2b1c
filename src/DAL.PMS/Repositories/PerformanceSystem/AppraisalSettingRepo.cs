/*
 * Keeps appraisal settings and their detail rows through an Entity Framework context, and reads
 * employee lists with raw SQL run through Dapper on the same connection string. Write methods only
 * stage changes on the context; none of them calls SaveChanges. Edit merges an incoming setting
 * into the stored one and keeps fields that must not change, then works out which details to
 * update, delete or insert. The employee queries share one SELECT built by GetEmployeeBaseQuary,
 * and each caller appends its own WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using DAL.PMS.Model;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using DALTATO.Dapper;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppraisalSettingRepo : IAppraisalSettingRepo<AppraisalSetting>, IDisposable
    {
        /// <summary>
        /// Owned by this repository once passed in: Dispose disposes it and sets it to null.
        /// </summary>
        private PMSContext _context;

        public AppraisalSettingRepo(PMSContext context)
        {
            this._context = context;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call finds the context already null and returns, so it does
            // nothing.
            if (!disposing || this._context == null)
                return;
            this._context.Dispose();
            this._context = null;
        }

        public void Add(AppraisalSetting entity) => this._context.AppraisalSettings.Add(entity);

        public void Edit(AppraisalSetting entity)
        {
            // The stored setting is loaded with its details tracked so that the incoming details
            // can be matched against them by AppraisalSettingDetailCode.
            AppraisalSetting appraisalSetting = this._context.AppraisalSettings.Include(p => p.AppraisalSettingDetails).SingleOrDefault(c => c.AppraisalSettingCode == entity.AppraisalSettingCode);
            this._context.Entry(appraisalSetting).Reference(p => p.Audit).Load();
            // The creation audit, the responsible users and ApproveEmployeesKPI are copied from
            // the stored row onto the incoming entity, so SetValues below writes them back
            // unchanged and Edit can never alter them.
            entity.Audit.CreationDate = appraisalSetting.Audit.CreationDate;
            entity.Audit.CreatedBy = appraisalSetting.Audit.CreatedBy;
            entity.ResponsibleKPIUserId = appraisalSetting.ResponsibleKPIUserId;
            entity.ResponsibleCompetencyUserId = appraisalSetting.ResponsibleCompetencyUserId;
            entity.ApproveEmployeesKPI = appraisalSetting.ApproveEmployeesKPI;
            this._context.Entry(appraisalSetting).CurrentValues.SetValues(entity);
            this._context.Entry(appraisalSetting.Audit).CurrentValues.SetValues(entity.Audit);
            // A detail code above 0 marks an existing row and 0 marks a new one. For example, if
            // the stored codes are 5, 6 and 7 and the incoming codes are 5, 7 and 0, then 6 is
            // deleted, 5 and 7 are updated and the 0 row is inserted.
            List<int> entityDetailsIdList = entity.AppraisalSettingDetails.Where(p => p.AppraisalSettingDetailCode > 0).Select(p => p.AppraisalSettingDetailCode).ToList();
            List<AppraisalSettingDetail> removedDetails = appraisalSetting.AppraisalSettingDetails.Where(p => !entityDetailsIdList.Contains(p.AppraisalSettingDetailCode)).ToList();
            if (appraisalSetting.AppraisalSettingDetails.Any() && removedDetails != null && removedDetails.Count > 0)
                this._context.AppraisalSettingDetails.RemoveRange(removedDetails);
            foreach (AppraisalSettingDetail appraisalSettingDetail in entity.AppraisalSettingDetails.Where(p => p.AppraisalSettingDetailCode > 0).ToList())
            {
                AppraisalSettingDetail existSetting = appraisalSetting.AppraisalSettingDetails.FirstOrDefault(p => p.AppraisalSettingDetailCode == appraisalSettingDetail.AppraisalSettingDetailCode);
                // EmployeeFilter is kept from the stored detail, so editing a setting never
                // changes a detail's employee filter.
                appraisalSettingDetail.EmployeeFilter = existSetting.EmployeeFilter;
                this._context.Entry(existSetting).CurrentValues.SetValues(appraisalSettingDetail);
            }
            if (entity.AppraisalSettingDetails.Where(p => p.AppraisalSettingDetailCode == 0).Any())
                this._context.AppraisalSettingDetails.AddRange(entity.AppraisalSettingDetails.Where(p => p.AppraisalSettingDetailCode == 0).ToList());
        }

        /// <summary>
        /// Changes only ModifiedBy and ModificationDate on the setting's audit, leaving the details
        /// and the other fields alone.
        /// </summary>
        public void UpdateAppraisalSettingAudit(int appraisalSettingCode, int modifiedBy, DateTime modificationDate)
        {
            AppraisalSetting appraisalSetting = this._context.AppraisalSettings.SingleOrDefault(c => c.AppraisalSettingCode == appraisalSettingCode);
            this._context.Entry(appraisalSetting).Reference(p => p.Audit).Load();
            appraisalSetting.Audit.ModifiedBy = modifiedBy;
            appraisalSetting.Audit.ModificationDate = modificationDate;
            this._context.Entry(appraisalSetting.Audit).CurrentValues.SetValues(appraisalSetting.Audit);
        }

        /// <summary>
        /// Both queryables are unfiltered and deferred: nothing runs until the caller enumerates
        /// them.
        /// </summary>
        public IQueryable<AppraisalSetting> GetAllQueryable() => this._context.AppraisalSettings.AsQueryable();

        public IQueryable<AppraisalSetting> GetAllSearch() => this._context.AppraisalSettings.AsQueryable();

        /// <summary>
        /// Returns null when no setting has the code. Details are loaded, but their related
        /// entities are not.
        /// </summary>
        public AppraisalSetting GetById(int appraisalSettingCode) => this._context.AppraisalSettings.Include(p => p.AppraisalSettingDetails).FirstOrDefault(x => x.AppraisalSettingCode == appraisalSettingCode);

        /// <summary>
        /// Includes the details twice so that each detail's SubEvaluation and CompetencyTrack are
        /// both loaded in one query.
        /// </summary>
        public AppraisalSetting GetDetails(int appraisalSettingCode) => this._context.AppraisalSettings.Include(p => p.AppraisalSettingDetails).ThenInclude(x => x.SubEvaluation).Include(p => p.AppraisalSettingDetails).ThenInclude(x => x.CompetencyTrack).FirstOrDefault(x => x.AppraisalSettingCode == appraisalSettingCode);

        public AppraisalSetting GetByIdWithoutRelation(
          int appraisalSettingCode)
        {
            return this._context.AppraisalSettings.FirstOrDefault(x => x.AppraisalSettingCode == appraisalSettingCode);
        }

        public void Remove(AppraisalSetting entity)
        {
            // Details are removed before the parent, and only those already loaded on the passed
            // entity.
            if (entity.AppraisalSettingDetails.Any())
                this._context.AppraisalSettingDetails.RemoveRange(entity.AppraisalSettingDetails);
            this._context.AppraisalSettings.Remove(entity);
        }

        /// <summary>
        /// The caller's filter text is appended as-is after "where 1=1", so it must be SQL that
        /// continues that condition, typically starting with AND. An empty filter matches every
        /// employee.
        /// </summary>
        public List<EmployeeFilterModel> GetAppraisalSettingEmployeeFilter(
          string employeeFilter,
          Languages LanguageId)
        {
            StringBuilder stringBuilder = new StringBuilder();
            GetEmployeeBaseQuary(stringBuilder);
            stringBuilder.AppendLine(" where e.EmployeeCode in(  ");
            stringBuilder.AppendLine(" SELECT EmployeeCode  FROM Employees  ");
            stringBuilder.AppendLine(" where 1=1  ");
            stringBuilder.AppendLine(employeeFilter);
            stringBuilder.AppendLine(")  ");
            // LanguageId is the only bound parameter; it selects the name columns in the base
            // query.
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                {
                    "LanguageId",
                    (int)LanguageId
                }
            };
            return DapperDataLayer.Query<EmployeeFilterModel>(this._context.Database.GetConnectionString(), stringBuilder.ToString(), parameters).ToList();
        }

        /// <summary>
        /// Uses the same filter convention as GetAppraisalSettingEmployeeFilter, but returns only
        /// the matching employee codes and passes no parameters.
        /// </summary>
        public List<int> GetListEmployeeFilterCode(string employeeFilter)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(" SELECT EmployeeCode  FROM Employees  ");
            stringBuilder.AppendLine(" where 1=1  ");
            stringBuilder.AppendLine(employeeFilter);
            return DapperDataLayer.Query<int>(this._context.Database.GetConnectionString(), stringBuilder.ToString(), null).ToList();
        }

        /// <summary>
        /// get Emplouyees not in filter.
        /// </summary>
        public List<EmployeeFilterModel> GetListEmployeeOutFilter(
          List<int> listEmployeeInFilter,
          Languages LanguageId)
        {
            // Codes are joined straight into the SQL text. For example, [3, 8] gives "WHERE
            // e.EmployeeCode Not in(3,8)".
            string employeeCodes = string.Join(",", listEmployeeInFilter);
            StringBuilder stringBuilder = new StringBuilder();
            GetEmployeeBaseQuary(stringBuilder);
            // With an empty list no WHERE clause is added, so every employee is returned.
            if (employeeCodes != "")
                stringBuilder.AppendLine($"WHERE e.EmployeeCode Not in({employeeCodes})");
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                {
                    "LanguageId",
                    (int)LanguageId
                }
            };
            return DapperDataLayer.Query<EmployeeFilterModel>(this._context.Database.GetConnectionString(), stringBuilder.ToString(), parameters).ToList();
        }

        public List<EmployeeFilterModel> GetAppraisalSettingEmployeeInfo(
          List<int> employeeCodeList,
          Languages LanguageId)
        {
            string employeeCodes = string.Join(",", employeeCodeList);
            // Returns an empty list without querying, because "in()" would not be valid SQL.
            if (employeeCodes == "") return [];
            StringBuilder stringBuilder = new StringBuilder();
            GetEmployeeBaseQuary(stringBuilder);
            stringBuilder.AppendLine($"WHERE e.EmployeeCode in({employeeCodes})");
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                {
                    "LanguageId",
                    (int)LanguageId
                }
            };
            return DapperDataLayer.Query<EmployeeFilterModel>(this._context.Database.GetConnectionString(), stringBuilder.ToString(), parameters).ToList();
        }

        private static void GetEmployeeBaseQuary(StringBuilder query)
        {
            query.AppendLine("SELECT  CASE WHEN @LanguageId = 1 THEN e.Arabic_Name ELSE e.Name END AS EmployeeName,");
            query.AppendLine(" e.EmployeeCode as EmployeeCode, ");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN d.Arabic_Name ELSE d.Name END AS DepartmentName,");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN s.Arabic_Name ELSE s.Name END AS SectionName,");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN  p.Arabic_Name ELSE  p.Name END AS PositionName,");
            // The direct manager's name falls back to an empty string rather than null when there
            // is no manager.
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN  COALESCE(dm.Arabic_Name, '')  ELSE  COALESCE(dm.Name, '') END AS DirectManagerName,");
            query.AppendLine("  e.BirthDate,");
            query.AppendLine(" e.HiringDate,  e.HiringDateHijri,");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN div.Arabic_Name ELSE div.Name END AS DivisionName,");
            query.AppendLine("  e.SectionCode,  e.DepartmentCode, e.DivisionCode,");
            query.AppendLine(" e.PositionCode as PositionCode,ee.ManagerCode");
            query.AppendLine("  FROM Employees e");
            // LEFT JOINs keep employees that have no extension row, division, department, section
            // or position. Those name columns come back null.
            query.AppendLine("  LEFT JOIN EmployeesExtend ee ON e.EmployeeCode = ee.EmployeeExtendCode");
            query.AppendLine(" LEFT JOIN Divisions div ON e.DivisionCode = div.DivisionCode");
            query.AppendLine("  LEFT JOIN Departments d ON e.DepartmentCode = d.DepartmentCode");
            query.AppendLine("  LEFT JOIN Sections s ON e.SectionCode = s.SectionCode");
            query.AppendLine("  LEFT JOIN Positions p ON e.PositionCode = p.PositionCode");
            // The direct manager is found by matching EmployeesExtend.ManagerCode to
            // SecurityUser.EmployeeCode.
            query.AppendLine(" LEFT JOIN SecurityUser dm ON ee.ManagerCode = dm.EmployeeCode");
        }

        /// <summary>
        /// Unlike Edit, this copies every scalar value from the entity, including the responsible
        /// users and creation audit, and it leaves the details untouched.
        /// </summary>
        public void UpdateAppraisalSettingUserResponsible(AppraisalSetting entity)
        {
            AppraisalSetting appraisalSetting = this._context.AppraisalSettings.Include(p => p.AppraisalSettingDetails).SingleOrDefault(c => c.AppraisalSettingCode == entity.AppraisalSettingCode);
            this._context.Entry(appraisalSetting).Reference(p => p.Audit).Load();
            this._context.Entry(appraisalSetting).CurrentValues.SetValues(entity);
            this._context.Entry(appraisalSetting.Audit).CurrentValues.SetValues(entity.Audit);
        }

        /// <summary>
        /// Returns 0 when no setting has the given code, because FirstOrDefault yields the int
        /// default.
        /// </summary>
        public int GetAppraisalSettingEvaluationCode(int appraisalSettingCode) => this._context.AppraisalSettings.Where(x => x.AppraisalSettingCode == appraisalSettingCode).Select(x => x.EvaluationCode).FirstOrDefault();
    }
}
