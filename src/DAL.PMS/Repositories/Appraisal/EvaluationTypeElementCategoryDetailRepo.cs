/*
 * Gives add, read, update and remove access to the EvaluationTypeElementCategoryDetails set of one
 * PMSContext. Reads hit the database straight away. Added, edited and removed rows only change
 * tracked state, which is written when SaveChanges is later called on the same context.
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
    public class EvaluationTypeElementCategoryDetailRepo : IEvaluationTypeElementCategoryDetailRepo<EvaluationTypeElementCategoryDetail>

    {
        /// <summary>
        /// Owned by this repository from construction onwards, since Dispose releases it.
        /// </summary>
        private PMSContext _context;

        public EvaluationTypeElementCategoryDetailRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing twice is harmless, because the field is nulled after the first release.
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

        public void Add(EvaluationTypeElementCategoryDetail entity)
        {
            _context.EvaluationTypeElementCategoryDetails.Add(entity);
        }

        public IEnumerable<EvaluationTypeElementCategoryDetail> GetAll()
        {
            // Materialises every row into a list in one query.
            return _context.EvaluationTypeElementCategoryDetails.ToList();
        }

        public EvaluationTypeElementCategoryDetail GetById(int code)
        {
            // FirstOrDefault yields null for an unknown code instead of throwing.
            return _context.EvaluationTypeElementCategoryDetails.FirstOrDefault(x => x.EvaluationTypeElementCategoryDetailCode == code);
        }

        public void Edit(EvaluationTypeElementCategoryDetail entity)
        {
            // Looks up the stored row by the entity's own code, so that code must be set on the
            // argument.
            var model = _context.EvaluationTypeElementCategoryDetails.SingleOrDefault(c => c.EvaluationTypeElementCategoryDetailCode == entity.EvaluationTypeElementCategoryDetailCode);
            // Property values are matched by name and copied onto the tracked row, which EF then
            // updates on SaveChanges.
            _context.Entry(model).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeElementCategoryDetail entity)
        {
            // The entity is only flagged as deleted until SaveChanges runs.
            _context.EvaluationTypeElementCategoryDetails.Remove(entity);
        }
        #endregion
    }
}
