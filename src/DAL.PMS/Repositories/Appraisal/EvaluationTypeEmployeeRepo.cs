/*
 * Provides add, read, update and remove operations over the EvaluationTypeEmployees set of one
 * PMSContext. Lookups query the database at once. Adds, edits and removals only alter the
 * context's tracked state until SaveChanges is called.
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
    public class EvaluationTypeEmployeeRepo : IEvaluationTypeEmployeeRepo<EvaluationTypeEmployee>

    {
        /// <summary>
        /// Owned by the repository; Dispose releases it and sets it to null.
        /// </summary>
        private PMSContext _context;

        public EvaluationTypeEmployeeRepo(PMSContext context)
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

        public void Add(EvaluationTypeEmployee entity)
        {
            _context.EvaluationTypeEmployees.Add(entity);
        }

        public IEnumerable<EvaluationTypeEmployee> GetAll()
        {
            // Returns a fully loaded list.
            return _context.EvaluationTypeEmployees.ToList();
        }

        public EvaluationTypeEmployee GetById(int code)
        {
            // Returns null for an unknown code.
            return _context.EvaluationTypeEmployees.FirstOrDefault(x => x.EvaluationTypeEmployeeCode == code);
        }

        public void Edit(EvaluationTypeEmployee entity)
        {
            // The argument's code must match at most one stored row.
            var model = _context.EvaluationTypeEmployees.SingleOrDefault(c => c.EvaluationTypeEmployeeCode == entity.EvaluationTypeEmployeeCode);
            // Copies the incoming values onto the tracked row by property name.
            _context.Entry(model).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeEmployee entity)
        {
            // Marks the entity deleted.
            _context.EvaluationTypeEmployees.Remove(entity);
        }
        #endregion
    }
}
