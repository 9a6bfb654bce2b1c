/*
 * Stores and loads appraisal setting periods and their detail rows through an Entity Framework
 * Core context handed in by the caller. Add, Edit and Remove only stage changes in that context
 * and never save them, so the caller must save through the same context. Edit replaces the whole
 * detail collection and keeps the stored creation audit values. Disposing the repository also
 * disposes the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppraisalSettingPeriodRepo : IAppraisalSettingPeriodRepo<AppraisalSettingPeriod>, IDisposable
    {
        private PMSContext _context;
        public AppraisalSettingPeriodRepo(PMSContext context)
        {
            this._context = context;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A false argument does nothing, and a second call does nothing because the context field
        /// is already null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            if (_context == null)
            {
                return;
            }

            _context.Dispose();
            _context = null;
        }

        public void Add(AppraisalSettingPeriod entity)
        {
            _context.AppraisalSettingPeriods.Add(entity);
        }

        public void Edit(AppraisalSettingPeriod entity)
        {
            // SingleOrDefault throws if two periods share the code, and a missing period leaves
            // formDb null for the calls below.
            var formDb = _context.AppraisalSettingPeriods.Include(p => p.AppraisalSettingPeriodDetails).SingleOrDefault(c => c.AppraisalSettingPeriodCode == entity.AppraisalSettingPeriodCode);
            _context.Entry(formDb).Reference(p => p.Audit).Load();
            // Copying the stored creation fields into the incoming audit keeps the SetValues call
            // on the audit from overwriting them.
            entity.Audit.CreationDate = formDb.Audit.CreationDate;
            entity.Audit.CreatedBy = formDb.Audit.CreatedBy;
            _context.Entry(formDb).CurrentValues.SetValues(entity);
            _context.Entry(formDb.Audit).CurrentValues.SetValues(entity.Audit);
            // Details are replaced rather than merged: with 3 stored details and 2 incoming, 3
            // deletions and 2 insertions are staged.
            if (formDb.AppraisalSettingPeriodDetails.Any())
            {
                _context.AppraisalSettingPeriodDetails.RemoveRange(formDb.AppraisalSettingPeriodDetails);
            }

            if (entity.AppraisalSettingPeriodDetails.Any())
            {
                _context.AppraisalSettingPeriodDetails.AddRange(entity.AppraisalSettingPeriodDetails);
            }
        }

        public IQueryable<AppraisalSettingPeriod> GetAllQueryable()
        {
            return _context.AppraisalSettingPeriods.AsQueryable();
        }
        public IQueryable<AppraisalSettingPeriod> GetAppraisalSettingPeriodGrid(int appraisalSettingCode)
        {
            // The filter and include stay deferred until the caller enumerates the query.
            return _context.AppraisalSettingPeriods.Include(p => p.AppraisalSettingPeriodDetails).Where(p => p.AppraisalSettingCode == appraisalSettingCode).AsQueryable();
        }

        public AppraisalSettingPeriod GetById(int appraisalSettingPeriodCode)
        {
            return _context.AppraisalSettingPeriods
                .Include(p => p.AppraisalSettingPeriodDetails)
                .FirstOrDefault(x => x.AppraisalSettingPeriodCode == appraisalSettingPeriodCode);
        }
        public AppraisalSettingPeriod GetDetails(int appraisalSettingPeriodCode)
        {
            // Unlike GetById, this also loads the SubEvaluation of each detail row.
            return _context.AppraisalSettingPeriods
                .Include(p => p.AppraisalSettingPeriodDetails)
                .ThenInclude(p => p.SubEvaluation)
                .FirstOrDefault(x => x.AppraisalSettingPeriodCode == appraisalSettingPeriodCode);
        }
        public void Remove(AppraisalSettingPeriod entity)
        {
            // Only details already loaded into the entity's collection are staged for deletion
            // before the period itself.
            if (entity.AppraisalSettingPeriodDetails.Any())
            {
                _context.AppraisalSettingPeriodDetails.RemoveRange(entity.AppraisalSettingPeriodDetails);
            }
            _context.AppraisalSettingPeriods.Remove(entity);
        }

        public List<int> GetPeriodCodesHaveValidSubEvaluation(int subEvaluationCod, int appraisalSettingCode)
        {
            // Each period code appears once however many details qualify: two matching details in
            // period 5 yield a single 5.
            return _context.AppraisalSettingPeriodDetails
                .Where(p => p.AppraisalSettingPeriod.AppraisalSettingCode == appraisalSettingCode)
                .Where(p => p.SubEvaluationCode == subEvaluationCod)
                .Where(p => p.KPIFromDate != null && p.KPIToDate != null)
                .Select(p => p.AppraisalSettingPeriodCode)
                .Distinct()
                .ToList();
        }
    }
}
