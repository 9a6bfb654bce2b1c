/*
 * Reads and stages changes to EmployeeEvaluationItem rows through a PMSContext given by the
 * caller, and saving is left to the owner of that context. Edit takes all values from the incoming
 * object except the creation fields, which it keeps from the stored row.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EmployeeEvaluationItemRepo : IEmployeeEvaluationItemRepo<EmployeeEvaluationItem>
    {
        private PMSContext _context { get; set; }

        public EmployeeEvaluationItemRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context given to the constructor, so that instance is unusable afterwards
        /// for anyone sharing it; a second call does nothing because the field is null by then.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        public void Add(EmployeeEvaluationItem entity)
        {
            _context.EmployeeEvaluationItems.Add(entity);
        }

        public IQueryable<EmployeeEvaluationItem> GetAll()
        {
            // Deferred query: it runs only when enumerated, and filters added later are part of
            // the database query.
            return _context.EmployeeEvaluationItems.AsQueryable();
        }

        public EmployeeEvaluationItem GetById(int code)
        {
            return _context.EmployeeEvaluationItems.FirstOrDefault(x => x.EmployeeEvaluationItemCode == code);
        }

        public void Edit(EmployeeEvaluationItem entity)
        {
            // The code must already exist exactly once, otherwise dbEntity is null or
            // SingleOrDefault throws.
            var dbEntity = _context.EmployeeEvaluationItems.SingleOrDefault(c => c.EmployeeEvaluationItemCode == entity.EmployeeEvaluationItemCode);
            // The stored creation values are written onto the caller's object, which is changed in
            // place, so SetValues below leaves them unchanged on the tracked row.
            entity.CreationDate = dbEntity.CreationDate;
            entity.CreatedBy = dbEntity.CreatedBy;
            entity.CreationDateHijri = dbEntity.CreationDateHijri;
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }

        public void Remove(EmployeeEvaluationItem entity)
        {
            _context.EmployeeEvaluationItems.Remove(entity);
        }
    }
}
