/*
 * Wraps the EvaluationTypeEmployeeElementFinalDetails set of one PMSContext in add, read, update
 * and remove operations. Rows are identified by FinalDetailCode rather than a name built from the
 * entity type. Reads run immediately. Added, edited and removed rows stay pending in the context
 * until SaveChanges runs.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.Data.SqlClient;
using DALTATO.Dapper;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationTypeEmployeeElementFinalDetailRepo : IEvaluationTypeEmployeeElementFinalDetailRepo<EvaluationTypeEmployeeElementFinalDetail>

    {
        /// <summary>
        /// Released by Dispose and then nulled.
        /// </summary>
        private PMSContext _context;

        public EvaluationTypeEmployeeElementFinalDetailRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeated calls are harmless: the null check stops the second release.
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

        public void Add(EvaluationTypeEmployeeElementFinalDetail entity)
        {
            _context.EvaluationTypeEmployeeElementFinalDetails.Add(entity);
        }

        public IEnumerable<EvaluationTypeEmployeeElementFinalDetail> GetAll()
        {
            // ToList loads every final detail row now, so the list outlives the context.
            return _context.EvaluationTypeEmployeeElementFinalDetails.ToList();
        }

        public EvaluationTypeEmployeeElementFinalDetail GetById(int code)
        {
            // The key here is FinalDetailCode; returns null when no row matches.
            return _context.EvaluationTypeEmployeeElementFinalDetails.FirstOrDefault(x => x.FinalDetailCode == code);
        }

        public void Edit(EvaluationTypeEmployeeElementFinalDetail entity)
        {
            // The argument's FinalDetailCode chooses the row to update and must identify at most
            // one row.
            var model = _context.EvaluationTypeEmployeeElementFinalDetails.SingleOrDefault(c => c.FinalDetailCode == entity.FinalDetailCode);
            // Values are copied by property name onto the tracked row, so SaveChanges writes the
            // changed columns.
            _context.Entry(model).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeEmployeeElementFinalDetail entity)
        {
            // Only marks the entity as deleted.
            _context.EvaluationTypeEmployeeElementFinalDetails.Remove(entity);
        }
        #endregion
    }
}
