using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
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
    public class AppraisalSettingRepo : IAppraisalSettingRepo<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>, IDisposable
    {
        private PMSContext _context;

        public AppraisalSettingRepo(PMSContext context)
        {
            this._context = context;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing || this._context == null)
                return;
            this._context.Dispose();
            this._context = (PMSContext)null;
        }

        public void Add(DAL.PMS.Entities.PerformanceSystem.AppraisalSetting entity) => this._context.AppraisalSettings.Add(entity);

        public void Edit(DAL.PMS.Entities.PerformanceSystem.AppraisalSetting entity)
        {
            DAL.PMS.Entities.PerformanceSystem.AppraisalSetting appraisalSetting = this._context.AppraisalSettings.Include<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>>)(p => p.AppraisalSettingDetails)).SingleOrDefault<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, bool>>)(c => c.AppraisalSettingCode == entity.AppraisalSettingCode));
            this._context.Entry<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>(appraisalSetting).Reference<CreateModify>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, CreateModify>>)(p => p.Audit)).Load();
            entity.Audit.CreationDate = appraisalSetting.Audit.CreationDate;
            entity.Audit.CreatedBy = appraisalSetting.Audit.CreatedBy;
            entity.ResponsibleKPIUserId = appraisalSetting.ResponsibleKPIUserId;
            entity.ResponsibleCompetencyUserId = appraisalSetting.ResponsibleCompetencyUserId;
            entity.ApproveEmployeesKPI = appraisalSetting.ApproveEmployeesKPI;
            this._context.Entry<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>(appraisalSetting).CurrentValues.SetValues((object)entity);
            this._context.Entry<CreateModify>(appraisalSetting.Audit).CurrentValues.SetValues((object)entity.Audit);
            List<int> entityDetailsIdList = ((IEnumerable<AppraisalSettingDetail>)entity.AppraisalSettingDetails).Where<AppraisalSettingDetail>((Func<AppraisalSettingDetail, bool>)(p => p.AppraisalSettingDetailCode > 0)).Select<AppraisalSettingDetail, int>((Func<AppraisalSettingDetail, int>)(p => p.AppraisalSettingDetailCode)).ToList<int>();
            List<AppraisalSettingDetail> list = appraisalSetting.AppraisalSettingDetails.Where<AppraisalSettingDetail>((Func<AppraisalSettingDetail, bool>)(p => !entityDetailsIdList.Contains<int>(p.AppraisalSettingDetailCode))).ToList<AppraisalSettingDetail>();
            if (appraisalSetting.AppraisalSettingDetails.Any<AppraisalSettingDetail>() && list != null && list.Count > 0)
                this._context.AppraisalSettingDetails.RemoveRange((IEnumerable<AppraisalSettingDetail>)list);
            foreach (AppraisalSettingDetail appraisalSettingDetail in ((IEnumerable<AppraisalSettingDetail>)entity.AppraisalSettingDetails).Where<AppraisalSettingDetail>((Func<AppraisalSettingDetail, bool>)(p => p.AppraisalSettingDetailCode > 0)).ToList<AppraisalSettingDetail>())
            {
                AppraisalSettingDetail existSetting = ((IEnumerable<AppraisalSettingDetail>)appraisalSetting.AppraisalSettingDetails).FirstOrDefault<AppraisalSettingDetail>((Func<AppraisalSettingDetail, bool>)(p => p.AppraisalSettingDetailCode == appraisalSettingDetail.AppraisalSettingDetailCode));
                appraisalSettingDetail.EmployeeFilter = existSetting.EmployeeFilter;
                this._context.Entry<AppraisalSettingDetail>(existSetting).CurrentValues.SetValues((object)appraisalSettingDetail);
            }
            if (((IEnumerable<AppraisalSettingDetail>)entity.AppraisalSettingDetails).Where<AppraisalSettingDetail>((Func<AppraisalSettingDetail, bool>)(p => p.AppraisalSettingDetailCode == 0)).Any<AppraisalSettingDetail>())
                this._context.AppraisalSettingDetails.AddRange((IEnumerable<AppraisalSettingDetail>)((IEnumerable<AppraisalSettingDetail>)entity.AppraisalSettingDetails).Where<AppraisalSettingDetail>((Func<AppraisalSettingDetail, bool>)(p => p.AppraisalSettingDetailCode == 0)).ToList<AppraisalSettingDetail>());
        }

        public void UpdateAppraisalSettingAudit(int appraisalSettingCode, int modifiedBy, DateTime modificationDate)
        {
            DAL.PMS.Entities.PerformanceSystem.AppraisalSetting appraisalSetting = this._context.AppraisalSettings.SingleOrDefault<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, bool>>)(c => c.AppraisalSettingCode == appraisalSettingCode));
            this._context.Entry<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>(appraisalSetting).Reference<CreateModify>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, CreateModify>>)(p => p.Audit)).Load();
            appraisalSetting.Audit.ModifiedBy = new int?(modifiedBy);
            appraisalSetting.Audit.ModificationDate = new DateTime?(modificationDate);
            this._context.Entry<CreateModify>(appraisalSetting.Audit).CurrentValues.SetValues((object)appraisalSetting.Audit);
        }

        public IQueryable<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting> GetAllQueryable() => (IQueryable<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>)this._context.AppraisalSettings.AsQueryable<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>();

        public IQueryable<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting> GetAllSearch() => (IQueryable<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>)this._context.AppraisalSettings.AsQueryable<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>();

        public DAL.PMS.Entities.PerformanceSystem.AppraisalSetting GetById(int appraisalSettingCode) => this._context.AppraisalSettings.Include<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>>)(p => p.AppraisalSettingDetails)).FirstOrDefault<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, bool>>)(x => x.AppraisalSettingCode == appraisalSettingCode));

        public DAL.PMS.Entities.PerformanceSystem.AppraisalSetting GetDetails(int appraisalSettingCode) => this._context.AppraisalSettings.Include<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>>)(p => p.AppraisalSettingDetails)).ThenInclude<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, AppraisalSettingDetail, SubEvaluation>((Expression<Func<AppraisalSettingDetail, SubEvaluation>>)(x => x.SubEvaluation)).Include<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>>)(p => p.AppraisalSettingDetails)).ThenInclude<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, AppraisalSettingDetail, EvaluationTrack>((Expression<Func<AppraisalSettingDetail, EvaluationTrack>>)(x => x.CompetencyTrack)).FirstOrDefault<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, bool>>)(x => x.AppraisalSettingCode == appraisalSettingCode));

        public DAL.PMS.Entities.PerformanceSystem.AppraisalSetting GetByIdWithoutRelation(
          int appraisalSettingCode)
        {
            return this._context.AppraisalSettings.FirstOrDefault<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, bool>>)(x => x.AppraisalSettingCode == appraisalSettingCode));
        }

        public void Remove(DAL.PMS.Entities.PerformanceSystem.AppraisalSetting entity)
        {
            if (((IEnumerable<AppraisalSettingDetail>)entity.AppraisalSettingDetails).Any<AppraisalSettingDetail>())
                this._context.AppraisalSettingDetails.RemoveRange((IEnumerable<AppraisalSettingDetail>)entity.AppraisalSettingDetails);
            this._context.AppraisalSettings.Remove(entity);
        }

        public List<EmployeeFilterModel> GetAppraisalSettingEmployeeFilter(
          string employeeFilter,
          Languages LanguageId)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            AppraisalSettingRepo.GetEmployeeBaseQuary(stringBuilder);
            stringBuilder.AppendLine(" where e.EmployeeCode in(  ");
            stringBuilder.AppendLine(" SELECT EmployeeCode  FROM Employees  ");
            stringBuilder.AppendLine(" where 1=1  ");
            stringBuilder.AppendLine(employeeFilter);
            stringBuilder.AppendLine(")  ");
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                {
                    "LanguageId",
                    (object) (int) LanguageId
                }
            };
            return DapperDataLayer.Query<EmployeeFilterModel>(this._context.Database.GetConnectionString(), stringBuilder.ToString(), (IDictionary<string, object>)parameters).ToList<EmployeeFilterModel>();
        }

        public List<int> GetListEmployeeFilterCode(string employeeFilter)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.AppendLine(" SELECT EmployeeCode  FROM Employees  ");
            stringBuilder.AppendLine(" where 1=1  ");
            stringBuilder.AppendLine(employeeFilter);
            return DapperDataLayer.Query<int>(this._context.Database.GetConnectionString(), stringBuilder.ToString(), (IDictionary<string, object>)null).ToList<int>();
        }

        /// <summary>
        /// get Emplouyees not in filter.
        /// </summary>
        public List<EmployeeFilterModel> GetListEmployeeOutFilter(
          List<int> listEmployeeInFilter,
          Languages LanguageId)
        {
            string str = string.Join<int>(",", (IEnumerable<int>)listEmployeeInFilter);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            AppraisalSettingRepo.GetEmployeeBaseQuary(stringBuilder);
            stringBuilder.AppendLine($"WHERE e.EmployeeCode Not in({str})");
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                {
                    "LanguageId",
                    (object) (int) LanguageId
                }
            };
            return DapperDataLayer.Query<EmployeeFilterModel>(this._context.Database.GetConnectionString(), stringBuilder.ToString(), (IDictionary<string, object>)parameters).ToList<EmployeeFilterModel>();
        }

        public List<EmployeeFilterModel> GetAppraisalSettingEmployeeInfo(
          List<int> employeeCodeList,
          Languages LanguageId)
        {
            string str = string.Join<int>(",", (IEnumerable<int>)employeeCodeList);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            AppraisalSettingRepo.GetEmployeeBaseQuary(stringBuilder);
            stringBuilder.AppendLine($"WHERE e.EmployeeCode in({str})");
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                {
                    "LanguageId",
                    (object) (int) LanguageId
                }
            };
            return DapperDataLayer.Query<EmployeeFilterModel>(this._context.Database.GetConnectionString(), stringBuilder.ToString(), (IDictionary<string, object>)parameters).ToList<EmployeeFilterModel>();
        }

        private static void GetEmployeeBaseQuary(System.Text.StringBuilder query)
        {
            query.AppendLine("SELECT  CASE WHEN @LanguageId = 1 THEN e.Arabic_Name ELSE e.Name END AS EmployeeName,");
            query.AppendLine(" e.EmployeeCode as EmployeeCode, ");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN d.Arabic_Name ELSE d.Name END AS DepartmentName,");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN s.Arabic_Name ELSE s.Name END AS SectionName,");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN  p.Arabic_Name ELSE  p.Name END AS PositionName,");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN  COALESCE(dm.Arabic_Name, '')  ELSE  COALESCE(dm.Name, '') END AS DirectManagerName,");
            query.AppendLine("  e.BirthDate,");
            query.AppendLine(" e.HiringDate,  e.HiringDateHijri,");
            query.AppendLine(" CASE WHEN @LanguageId = 1 THEN div.Arabic_Name ELSE div.Name END AS DivisionName,");
            query.AppendLine("  e.SectionCode,  e.DepartmentCode, e.DivisionCode,");
            query.AppendLine(" e.PositionCode as PositionCode,ee.ManagerCode");
            query.AppendLine("  FROM Employees e");
            query.AppendLine("  LEFT JOIN EmployeesExtend ee ON e.EmployeeCode = ee.EmployeeExtendCode");
            query.AppendLine(" LEFT JOIN Divisions div ON e.DivisionCode = div.DivisionCode");
            query.AppendLine("  LEFT JOIN Departments d ON e.DepartmentCode = d.DepartmentCode");
            query.AppendLine("  LEFT JOIN Sections s ON e.SectionCode = s.SectionCode");
            query.AppendLine("  LEFT JOIN Positions p ON e.PositionCode = p.PositionCode");
            query.AppendLine(" LEFT JOIN SecurityUser dm ON ee.ManagerCode = dm.EmployeeCode");
        }

        public void UpdateAppraisalSettingUserResponsible(DAL.PMS.Entities.PerformanceSystem.AppraisalSetting entity)
        {
            DAL.PMS.Entities.PerformanceSystem.AppraisalSetting appraisalSetting = this._context.AppraisalSettings.Include<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, ICollection<AppraisalSettingDetail>>>)(p => p.AppraisalSettingDetails)).SingleOrDefault<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, bool>>)(c => c.AppraisalSettingCode == entity.AppraisalSettingCode));
            this._context.Entry<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>(appraisalSetting).Reference<CreateModify>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, CreateModify>>)(p => p.Audit)).Load();
            this._context.Entry<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>(appraisalSetting).CurrentValues.SetValues((object)entity);
            this._context.Entry<CreateModify>(appraisalSetting.Audit).CurrentValues.SetValues((object)entity.Audit);
        }

        public int GetAppraisalSettingEvaluationCode(int appraisalSettingCode) => this._context.AppraisalSettings.Where<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, bool>>)(x => x.AppraisalSettingCode == appraisalSettingCode)).Select<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, int>((Expression<Func<DAL.PMS.Entities.PerformanceSystem.AppraisalSetting, int>>)(x => x.EvaluationCode)).FirstOrDefault<int>();
    }
}
