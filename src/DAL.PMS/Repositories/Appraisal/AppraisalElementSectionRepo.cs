/*
 * Read-only access to the AppraisalElementSections set of the PMS context: GetAll hands back a
 * deferred query that runs when enumerated, and GetById returns the first section with the given
 * code or null.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalElementSectionRepo : IAppraisalElementSectionRepo<AppraisalElementSection>
    {
        private  PMSContext _context;

        public AppraisalElementSectionRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing the repository disposes the context it was given; nulling the field makes a
        /// later call stop at the null check.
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

        public IQueryable<AppraisalElementSection> GetAll()
        {
            return _context.AppraisalElementSections.AsQueryable();
        }
        public AppraisalElementSection GetById(int code)
        {
            return _context.AppraisalElementSections.FirstOrDefault(x => x.AppraisalElementSectionCode == code);
        }
    }
}
