/*
 * Repository over the SupervisorPrivilegeSections set of PMSContext. Add, Edit and Remove only
 * stage changes in the context until the caller saves it. GetAll executes immediately and returns
 * a list. Disposing the repository disposes the context passed in at construction.
 */
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.ApplicationContext;
using DAL.PMS.IRepositories.Appraisal;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class SupervisorPrivilegeSectionRepo : ISupervisorPrivilegeSectionRepo<SupervisorPrivilegeSection>
    {
        private PMSContext _context;

        public SupervisorPrivilegeSectionRepo(PMSContext context)
        {
            _context = context;
        }

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context only once. Once _context is null, later calls return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            if (_context == null)
            {
                return;
            }

            _context.Dispose();
            _context = null;
        }
        #endregion

        public void Add(SupervisorPrivilegeSection entity)
        {
            _context.SupervisorPrivilegeSections.Add(entity);
        }

        /// <summary>
        /// Materializes the whole set with ToList, so callers receive every row, not a composable
        /// query.
        /// </summary>
        public IEnumerable<SupervisorPrivilegeSection> GetAll()
        {
            return _context.SupervisorPrivilegeSections.ToList();
        }

        public SupervisorPrivilegeSection GetById(int code)
        {
            // Returns null when no row has the code.
            return _context.SupervisorPrivilegeSections.FirstOrDefault(x => x.SupervisorPrivilegeSectionCode == code);
        }

        /// <summary>
        /// Looks up the tracked row by SupervisorPrivilegeSectionCode and copies all incoming
        /// values onto it, with no field kept from the stored row. A missing key leaves p null and
        /// makes the call throw.
        /// </summary>
        public void Edit(SupervisorPrivilegeSection entity)
        {
            var p = _context.SupervisorPrivilegeSections.SingleOrDefault(c => c.SupervisorPrivilegeSectionCode == entity.SupervisorPrivilegeSectionCode);

            _context.Entry(p).CurrentValues.SetValues(entity);
        }

        public void Remove(SupervisorPrivilegeSection entity)
        {
            _context.SupervisorPrivilegeSections.Remove(entity);
        }
    }
}
