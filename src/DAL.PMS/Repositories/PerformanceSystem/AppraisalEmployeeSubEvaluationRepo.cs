/*
 * Adds employee sub-evaluation rows through the PMSContext and changes their status in bulk with
 * one raw SQL update. Add and AddRange only stage inserts in the context. UpdateStatus goes
 * through DapperDataLayer on ConnectionManager.BranchConnectionString, apart from the context's
 * tracked changes, so it does not reach staged rows until the context has been saved.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using DALTATO.Dapper;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppraisalEmployeeSubEvaluationRepo : IAppraisalEmployeeSubEvaluationRepo<AppraisalEmployeeSubEvaluation>
    {
        #region Fields
        private PMSContext _context;
        #endregion

        #region Constructors

        public AppraisalEmployeeSubEvaluationRepo(PMSContext context)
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
        /// Owns the injected context: disposes it once and clears the field so later calls return
        /// early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;

            if (_context == null) return;

            _context.Dispose();
            _context = null;
        }
        #endregion

        public IQueryable<AppraisalEmployeeSubEvaluation> GetAllQueryable()
        {
            return _context.AppraisalEmployeeSubEvaluations.AsQueryable();
        }
        public void AddRange(List<AppraisalEmployeeSubEvaluation> entities)
        {
            _context.AppraisalEmployeeSubEvaluations.AddRange(entities);
        }
        public void Add(AppraisalEmployeeSubEvaluation entity)
        {
            _context.AppraisalEmployeeSubEvaluations.Add(entity);
        }

        public void UpdateStatus(List<int> appEmpSubEvaluationCodeList, byte status)
        {
            // An empty list would give the clause in (), which is not valid SQL, so nothing is
            // sent.
            if (appEmpSubEvaluationCodeList.Count == 0) return;
            // Codes 3 and 7 join to 3,7, so the statement ends with in (3,7) and sets status on
            // exactly those rows.
            var strIds = string.Join(",", appEmpSubEvaluationCodeList);

            var sbQuery = new StringBuilder();

            sbQuery.AppendLine($@"update [PMS].AppraisalEmployeeSubEvaluations set status ={status} ");
            sbQuery.AppendLine($@"where [AppraisalEmployeeSubEvaluationCode] in ({strIds})");

            DapperDataLayer.Execute(ConnectionManager.BranchConnectionString, sbQuery.ToString());
        }
    }
}
