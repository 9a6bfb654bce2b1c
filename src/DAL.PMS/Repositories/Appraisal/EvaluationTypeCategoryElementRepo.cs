/*
 * Wraps the EvaluationTypeCategoryElements set of one PMSContext in add, read, update and remove
 * operations. Add, Edit and Remove only change what the context tracks, so a later SaveChanges on
 * that same context writes them to the database.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System;
using System.Linq;
using System.Collections.Generic;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationTypeCategoryElementRepo : IEvaluationTypeCategoryElementRepo<EvaluationTypeCategoryElement>
    {
        /// <summary>
        /// Disposed and then set to null by Dispose.
        /// </summary>
        private PMSContext _context;

        public EvaluationTypeCategoryElementRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the context; when it is false, nothing is touched.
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

        public void Add(EvaluationTypeCategoryElement entity)
        {
            _context.EvaluationTypeCategoryElements.Add(entity);
        }

        public IEnumerable<EvaluationTypeCategoryElement> GetAll()
        {
            // ToList runs the query at once, so the returned list stays usable after the context
            // is disposed.
            return _context.EvaluationTypeCategoryElements.ToList();
        }

        public EvaluationTypeCategoryElement GetById(int code)
        {
            // Returns null when no row has this code.
            return _context.EvaluationTypeCategoryElements.FirstOrDefault(x => x.EvaluationTypeCategoryElementCode == code);
        }

        public void Edit(EvaluationTypeCategoryElement entity)
        {
            // SingleOrDefault throws if more than one row shares the code, so the code must be
            // unique.
            var model = _context.EvaluationTypeCategoryElements.SingleOrDefault(c => c.EvaluationTypeCategoryElementCode == entity.EvaluationTypeCategoryElementCode);
            // SetValues copies the incoming entity's property values by name onto the tracked row,
            // so SaveChanges updates the columns that changed.
            _context.Entry(model).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeCategoryElement entity)
        {
            // Marks the row as deleted; an entity that is not yet tracked is attached first.
            _context.EvaluationTypeCategoryElements.Remove(entity);
        }
        #endregion
    }
}
