/*
 * Wraps the EvaluationTypeCategories set of one PMSContext in add, read, update and remove
 * operations. GetAll hands back a query rather than a list, so callers can narrow it before it
 * runs. The other changes are only tracked until SaveChanges is called on the shared context.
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
    public class EvaluationTypeCategoryRepo : IEvaluationTypeCategoryRepo<EvaluationTypeCategory>

    {
        private PMSContext _context;

        public EvaluationTypeCategoryRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            // Nulling the field makes a repeated Dispose call stop at the null check above.
            _context = null;
        }

        #region CRUD

        public void Add(EvaluationTypeCategory entity)
        {
            _context.EvaluationTypeCategories.Add(entity);
        }

        public IQueryable<EvaluationTypeCategory> GetAll()
        {
            // The query is not run here; it executes when enumerated, so it must be consumed
            // before the context is disposed.
            return _context.EvaluationTypeCategories.AsQueryable();
        }

        public EvaluationTypeCategory GetById(int code)
        {
            // Returns null when no category has this code.
            return _context.EvaluationTypeCategories.FirstOrDefault(x => x.EvaluationTypeCategoryCode == code);
        }

        public void Edit(EvaluationTypeCategory entity)
        {
            // The incoming entity is not tracked itself; its values are applied to the row loaded
            // here.
            var model = _context.EvaluationTypeCategories.SingleOrDefault(c => c.EvaluationTypeCategoryCode == entity.EvaluationTypeCategoryCode);
            _context.Entry(model).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeCategory entity)
        {
            // Only flags the entity as deleted in the context.
            _context.EvaluationTypeCategories.Remove(entity);
        }
        #endregion
    }
}
