/*
 * Wraps the EvaluationTypeEmployeeElements set of one PMSContext in add, read, update and remove
 * operations. Edit keeps each row's creation date and creator as stored, by copying them onto the
 * incoming entity before its values are applied. All writes wait for SaveChanges on the shared
 * context.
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
    public class EvaluationTypeEmployeeElementRepo : IEvaluationTypeEmployeeElementRepo<EvaluationTypeEmployeeElement>

    {
        /// <summary>
        /// Released by Dispose and then set to null.
        /// </summary>
        private PMSContext _context;

        public EvaluationTypeEmployeeElementRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path touches the context, so a second call finds null and returns.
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

        public void Add(EvaluationTypeEmployeeElement entity)
        {
            _context.EvaluationTypeEmployeeElements.Add(entity);
        }

        public IEnumerable<EvaluationTypeEmployeeElement> GetAll()
        {
            // Runs the query now and returns a list.
            return _context.EvaluationTypeEmployeeElements.ToList();
        }

        public EvaluationTypeEmployeeElement GetById(int code)
        {
            // Returns null for a code with no row.
            return _context.EvaluationTypeEmployeeElements.FirstOrDefault(x => x.EvaluationTypeEmployeeElementCode == code);
        }

        public void Edit(EvaluationTypeEmployeeElement entity)
        {
            // The stored row is chosen by the argument's code and must be unique.
            var model = _context.EvaluationTypeEmployeeElements.SingleOrDefault(c => c.EvaluationTypeEmployeeElementCode == entity.EvaluationTypeEmployeeElementCode);
            // This overwrites the caller's values on its own object, so the stored creation date
            // and creator survive the update below unchanged.
            entity.CreationDate = model.CreationDate;
            entity.CreatedBy = model.CreatedBy;
            // Applies the remaining values to the tracked row; the audit fields now match and stay
            // unmodified.
            _context.Entry(model).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeEmployeeElement entity)
        {
            // Flags the entity for deletion at the next SaveChanges.
            _context.EvaluationTypeEmployeeElements.Remove(entity);
        }
        #endregion
    }
}
