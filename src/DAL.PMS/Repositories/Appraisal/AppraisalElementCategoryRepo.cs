/*
 * Reads and stages changes to appraisal element category rows on a caller-supplied PMSContext.
 * GetAll hands back a query rather than a list, so callers can filter and page in the database.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalElementCategoryRepo : IAppraisalElementCategoryRepo<AppraisalElementCategory>
    {
        private PMSContext _context;
        public AppraisalElementCategoryRepo(PMSContext context)
        {
            _context = context;
        }
        /// <summary>
        /// Disposes the shared context as well, and the null check makes repeat calls return early.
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
        public void Add(AppraisalElementCategory entity)
        {
            _context.AppraisalElementCategories.Add(entity);
        }

        public IQueryable<AppraisalElementCategory> GetAll()
        {
            // The query is deferred: nothing runs until it is enumerated, and the context must not
            // be disposed before that point.
            return _context.AppraisalElementCategories.AsQueryable();
        }

        public AppraisalElementCategory GetById(int code)
        {
            return _context.AppraisalElementCategories.FirstOrDefault(x => x.AppraisalElementCategoryCode == code);
        }

        public void Edit(AppraisalElementCategory entity)
        {
            // SingleOrDefault throws if two rows share the code and returns null if none does. The
            // tracked row it finds then takes the argument's values.
            var entityDetails = _context.AppraisalElementCategories.SingleOrDefault(c => c.AppraisalElementCategoryCode == entity.AppraisalElementCategoryCode);
            var entry = _context.Entry(entityDetails);

            entry.CurrentValues.SetValues(entity);
        }
        public void Remove(AppraisalElementCategory entity)
        {
            _context.AppraisalElementCategories.Remove(entity);
        }
    }
}
