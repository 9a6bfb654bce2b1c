/*
 * Reads and stages changes to employee KPI rows of an appraisal. AddRange, UpdateKPIWeight and
 * UpdateCheckReferenceResult only mark entities in the injected PMSContext. Nothing here calls
 * SaveChanges, so those writes happen when the context is saved. GetSavedAppraisalEmployeeKPIs
 * instead sends raw SQL through DapperDataLayer on the context's own connection string. Both the
 * SQL join and the CheckExistSavedAnyData navigation reach a KPI's appraisal setting through the
 * same chain: KPI to employee sub-evaluation to employee period.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using DAL.PMS.Model;
using Microsoft.EntityFrameworkCore;
using DALTATO.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppraisalEmployeeKPIRepo : IAppraisalEmployeeKPIRepo<AppraisalEmployeeKPI>
    {
        #region Fields
        private PMSContext _context;
        #endregion

        #region Constructors

        public AppraisalEmployeeKPIRepo(PMSContext context)
        {
            this._context = context;
        }
        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the injected context along with the repository and clears the field, so a
        /// second call stops at the null check; with disposing false nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;

            if (_context == null) return;

            _context.Dispose();
            _context = null;
        }
        #endregion

        public IQueryable<AppraisalEmployeeKPI> GetAllQueryable()
        {
            return _context.AppraisalEmployeeKPIs.AsQueryable();
        }

        /// <summary>
        /// Returns one model per saved KPI row matching all four codes, with its sub-evaluation and
        /// employee period keys attached. Columns map to AppraisalEmployeeKPIModel by name, so
        /// AppraisalperiodCode arrives as periodCode. No matching row gives an empty list.
        /// </summary>
        public List<AppraisalEmployeeKPIModel> GetSavedAppraisalEmployeeKPIs(int appraisalSettingCode, int subEvaluationCode, int kpiElementCode, int objectiveDetailCode)
        {
            List<AppraisalEmployeeKPIModel> result = new List<AppraisalEmployeeKPIModel>();
            var sbQuery = new StringBuilder();

            sbQuery.AppendLine(@" select  empperiod.AppraisalperiodCode as periodCode,subEvaluation.EmployeeCode,subEvaluation.SubEvaluationCode,");
            sbQuery.AppendLine(@" Target,Maximum,Minimum,Weight,AppraisalEmployeeKPICode,subEvaluation.AppraisalEmployeeSubEvaluationCode,empperiod.AppraisalEmployeeperiodCode");
            sbQuery.AppendLine(@" from [PMS].AppraisalEmployeeKPIs KPI");
            sbQuery.AppendLine(@" Inner Join [PMS].AppraisalEmployeeSubEvaluations  subEvaluation on subEvaluation.AppraisalEmployeeSubEvaluationCode=KPI.AppraisalEmployeeSubEvaluationCode");
            sbQuery.AppendLine(@" Inner Join [PMS].AppraisalEmployeeperiods  empperiod on subEvaluation.AppraisalEmployeeperiodCode=empperiod.AppraisalEmployeeperiodCode");
            sbQuery.AppendLine($@" where subEvaluation.SubEvaluationCode={subEvaluationCode}");
            sbQuery.AppendLine($@" and empperiod.AppraisalSettingCode={appraisalSettingCode}");
            sbQuery.AppendLine($@" and KPI.AppraisalGoalObjectiveDetailCode={objectiveDetailCode}");
            sbQuery.AppendLine($@" and KPI.KPIElementCode={kpiElementCode}");

            result = DapperDataLayer.Query<AppraisalEmployeeKPIModel>(_context.Database.GetConnectionString(), sbQuery.ToString()).ToList();
            return result;
        }
        /// <summary>
        /// Uses the same filter as GetSavedAppraisalEmployeeKPIs without the sub-evaluation code,
        /// run by EF as an existence check: true if any employee under the appraisal setting has a
        /// saved KPI for this element and objective detail.
        /// </summary>
        public bool CheckExistSavedAnyData(int appraisalSettingCode, int kPIElementCode, int appraisalGoalObjectiveDetailCode)
        {
            return _context.AppraisalEmployeeKPIs.Any(p => p.KPIElementCode == kPIElementCode && p.AppraisalGoalObjectiveDetailCode == appraisalGoalObjectiveDetailCode && p.AppraisalEmployeeSubEvaluation.AppraisalEmployeeperiod.AppraisalSettingCode == appraisalSettingCode);
        }

        public void UpdateKPIWeight(int appraisalEmployeeKPICode, float weight)
        {
            // SingleOrDefault throws if more than one row has this code; marking the entry
            // Modified makes the later save write every column, not just Weight.
            var entity = _context.AppraisalEmployeeKPIs.Where(p => p.AppraisalEmployeeKPICode == appraisalEmployeeKPICode).SingleOrDefault();
            entity.Weight = weight;
            _context.Entry(entity).State = EntityState.Modified;
        }

        public void UpdateCheckReferenceResult(AppraisalEmployeeKPI entity)
        {
            // Attaches the passed entity as Modified, so the save writes all of its column values
            // over the stored row with the same key.
            _context.Entry(entity).State = EntityState.Modified;
        }

        public void AddRange(ICollection<AppraisalEmployeeKPI> entities)
        {
            _context.AppraisalEmployeeKPIs.AddRange(entities);
        }
    }
}
