/*
 * Provides add, read, update and remove operations over the EvaluationTypeSetup set of one
 * PMSContext, keyed by EvaluationTypeCode. Reads run at once. Writes are tracked until SaveChanges
 * is called on the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationTypeSetupRepo : IEvaluationTypeSetupRepo<EvaluationTypeSetup>

    {
        /// <summary>
        /// Released by Dispose and then nulled.
        /// </summary>
        private PMSContext _context;

        public EvaluationTypeSetupRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Skips all work when disposing is false or the context is already gone.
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

        public void Add(EvaluationTypeSetup entity)
        {
            _context.EvaluationTypeSetup.Add(entity);
        }

        public IEnumerable<EvaluationTypeSetup> GetAll()
        {
            // Loads every setup row into a list.
            return _context.EvaluationTypeSetup.ToList();
        }

        public EvaluationTypeSetup GetById(int code)
        {
            // Returns null when the code has no row.
            return _context.EvaluationTypeSetup.FirstOrDefault(x => x.EvaluationTypeCode == code);
        }

        public void Edit(EvaluationTypeSetup entity)
        {
            // The argument's EvaluationTypeCode picks the row and must be unique.
            var model = _context.EvaluationTypeSetup.SingleOrDefault(c => c.EvaluationTypeCode == entity.EvaluationTypeCode);
            // Copies the argument's values onto the tracked row for the next SaveChanges.
            _context.Entry(model).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeSetup entity)
        {
            // Marks the setup row for deletion.
            _context.EvaluationTypeSetup.Remove(entity);
        }
        #endregion
    }
}
