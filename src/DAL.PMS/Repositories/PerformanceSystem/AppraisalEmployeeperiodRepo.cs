/*
 * Adds employee appraisal period rows through the PMSContext and marks all periods of an appraisal
 * setting as sent with one raw SQL update. Add and AddRange stage inserts that are written when
 * the context is saved. UpdateSentToEmployees runs through DapperDataLayer on
 * ConnectionManager.BranchConnectionString, apart from the context.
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
    public class AppraisalEmployeeperiodRepo : IAppraisalEmployeeperiodRepo<AppraisalEmployeeperiod>
    {
        #region Fields
        private PMSContext _context;
        #endregion

        #region Constructors

        public AppraisalEmployeeperiodRepo(PMSContext context)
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
        /// Disposing releases the injected context too; the null check lets repeated calls return
        /// without error.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;

            if (_context == null) return;

            _context.Dispose();
            _context = null;
        }
        #endregion

        public IQueryable<AppraisalEmployeeperiod> GetAllQueryable()
        {
            return _context.AppraisalEmployeeperiods.AsQueryable();
        }
        public void Add(AppraisalEmployeeperiod entity)
        {
            _context.AppraisalEmployeeperiods.Add(entity);
        }
        public void AddRange(List<AppraisalEmployeeperiod> entities)
        {
            _context.AppraisalEmployeeperiods.AddRange(entities);
        }

        /// <summary>
        /// Updates every period row of the given setting in one statement, setting IsSentToEmployee
        /// to 1, SentDate to the database server's clock via GETDATE() and SentBy to the supplied
        /// user code.
        /// </summary>
        public void UpdateSentToEmployees(int appraisalSettingCode, int sentBy)
        {
            var sbQuery = new StringBuilder();

            sbQuery.AppendLine($@"update [PMS].AppraisalEmployeeperiods set IsSentToEmployee =1 ,SentDate= GETDATE(),SentBy={sentBy} ");
            sbQuery.AppendLine($@" where AppraisalSettingCode={appraisalSettingCode}");

            DapperDataLayer.Execute(ConnectionManager.BranchConnectionString, sbQuery.ToString());
        }
    }
}
