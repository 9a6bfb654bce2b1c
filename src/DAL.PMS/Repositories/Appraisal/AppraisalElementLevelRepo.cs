/*
 * Read-only repository over the AppraisalElementLevels set of the PMS context: GetAll returns a
 * deferred query and GetById fetches one row by code, returning null when none matches. Disposing
 * it disposes the injected context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalElementLevelRepo : IAppraisalElementLevelRepo<AppraisalElementLevel>
    {
        private PMSContext _context;

        public AppraisalElementLevelRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context received in the constructor and nulls the field so a repeated call
        /// returns early.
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
        public IQueryable<AppraisalElementLevel> GetAll()
        {
            return _context.AppraisalElementLevels.AsQueryable();
        }
        public AppraisalElementLevel GetById(int code)
        {
            return _context.AppraisalElementLevels.FirstOrDefault(x => x.AppraisalElementLevelCode == code);
        }
       
    }
}
