/*
 * Gives add, read, update and remove access to the EvaluationTypeElementCategorys set of one
 * PMSContext. Edit differs from a plain overwrite: it carries the stored creation date and creator
 * onto the incoming entity before applying its values. As a result, those two fields never change
 * through an update. All changes stay pending until SaveChanges is called on the context.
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
    public class EvaluationTypeElementCategoryRepo : IEvaluationTypeElementCategoryRepo<EvaluationTypeElementCategory>

    {
        private PMSContext _context;

        public EvaluationTypeElementCategoryRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the context, and only once.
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

        public void Add(EvaluationTypeElementCategory entity)
        {
            _context.EvaluationTypeElementCategorys.Add(entity);
        }

        public IEnumerable<EvaluationTypeElementCategory> GetAll()
        {
            // Loads all rows immediately into a list.
            return _context.EvaluationTypeElementCategorys.ToList();
        }

        public EvaluationTypeElementCategory GetById(int code)
        {
            // Returns null for an unknown code.
            return _context.EvaluationTypeElementCategorys.FirstOrDefault(x => x.EvaluationTypeElementCategoryCode == code);
        }

        public void Edit(EvaluationTypeElementCategory entity)
        {
            // The code on the argument selects the stored row; SingleOrDefault expects at most one
            // match.
            var model = _context.EvaluationTypeElementCategorys.SingleOrDefault(c => c.EvaluationTypeElementCategoryCode == entity.EvaluationTypeElementCategoryCode);
            // These two assignments change the caller's object as well, so after Edit it holds the
            // stored creation date and creator, whatever values it arrived with.
            entity.CreationDate = model.CreationDate;
            entity.CreatedBy = model.CreatedBy;
            // Because the audit fields were copied back first, SetValues leaves them equal to the
            // stored row, so only the other columns can change.
            _context.Entry(model).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeElementCategory entity)
        {
            // Flags the entity for deletion.
            _context.EvaluationTypeElementCategorys.Remove(entity);
        }
        #endregion
    }
}
