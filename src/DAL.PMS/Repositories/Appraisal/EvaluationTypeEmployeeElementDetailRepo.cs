/*
 * Wraps the EvaluationTypeEmployeeElementDetails set of one PMSContext in add, read, update and
 * remove operations. GetAll returns a query rather than loaded rows, so filters added by the
 * caller run in the database. Every change is held by the context until SaveChanges is called on
 * it.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationTypeEmployeeElementDetailRepo : IEvaluationTypeEmployeeElementDetailRepo<EvaluationTypeEmployeeElementDetail>

    {
        /// <summary>
        /// Released and then set to null by Dispose.
        /// </summary>
        private PMSContext _context;

        public EvaluationTypeEmployeeElementDetailRepo(PMSContext context)
        {
            _context = context;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// With false it returns at once; with true it disposes the context once.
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
        #region CRUD
        public void Add(EvaluationTypeEmployeeElementDetail entity)
        {
            _context.EvaluationTypeEmployeeElementDetails.Add(entity);
        }
        public IQueryable<EvaluationTypeEmployeeElementDetail> GetAll()
        {
            // The query is deferred; enumerating it after the context is disposed is not possible,
            // so callers must consume it first.
            return _context.EvaluationTypeEmployeeElementDetails.AsQueryable();
        }

        public EvaluationTypeEmployeeElementDetail GetById(int code)
        {
            // Returns null when no detail has this code.
            return _context.EvaluationTypeEmployeeElementDetails.FirstOrDefault(x => x.EvaluationTypeEmployeeElementDetailCode == code);
        }
        public void Edit(EvaluationTypeEmployeeElementDetail entity)
        {
            // Finds the stored row by the entity's code; more than one match makes SingleOrDefault
            // throw.
            var model = _context.EvaluationTypeEmployeeElementDetails.SingleOrDefault(c => c.EvaluationTypeEmployeeElementDetailCode == entity.EvaluationTypeEmployeeElementDetailCode);
            // Copies the argument's values onto the tracked row for the next SaveChanges.
            _context.Entry(model).CurrentValues.SetValues(entity);
        }
        public void Remove(EvaluationTypeEmployeeElementDetail entity)
        {
            // Marks the entity deleted, attaching it first if needed.
            _context.EvaluationTypeEmployeeElementDetails.Remove(entity);
        }
      
        #endregion

    }
}
