/*
 * Reads and stages changes to rows linking appraisal elements to employees through a
 * caller-supplied PMSContext. The changes stay in the context until the caller saves it.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalElementEmployeeRepo : IAppraisalElementEmployeeRepo<AppraisalElementEmployee>
    {
        private PMSContext _context;
        public AppraisalElementEmployeeRepo(PMSContext context)
        {
            _context = context;
        }
        /// <summary>
        /// Disposes the injected context and clears the field, so a second call returns early.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }
        public void Add(AppraisalElementEmployee entity)
        {
            _context.AppraisalElementEmployees.Add(entity);
        }

        public IEnumerable<AppraisalElementEmployee> GetAll()
        {
            // Loads every row into a list immediately.
            return _context.AppraisalElementEmployees.ToList();
        }

        public AppraisalElementEmployee GetById(int code)
        {
            // FirstOrDefault returns null rather than throwing when the code is absent.
            return _context.AppraisalElementEmployees.FirstOrDefault(x => x.AppraisalElementEmployeeCode == code);
        }

        public void Edit(AppraisalElementEmployee entity)
        {
            // The argument need not be tracked: its values are copied onto the stored row the
            // context tracks, and that row must exist.
            var entityDetails = _context.AppraisalElementEmployees.SingleOrDefault(c => c.AppraisalElementEmployeeCode == entity.AppraisalElementEmployeeCode);
            var entry = _context.Entry(entityDetails);

            entry.CurrentValues.SetValues(entity);
        }
        public void Remove(AppraisalElementEmployee entity)
        {
            _context.AppraisalElementEmployees.Remove(entity);
        }
    }
}
