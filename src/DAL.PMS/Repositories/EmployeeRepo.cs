/*
 * Gives read-only Employee access through the generic read repository and adds disposal of the
 * context passed in. The base class keeps its own private reference to that context, so this class
 * stores a second one for Dispose to use.
 */
using DAL.PMS.ApplicationContext;
using SharedKernel.Global.Entities;
using DAL.PMS.Repositories;
using DAL.PMS.IRepositories;
using System;

namespace DAL.PMS.Repositories
{
    public class EmployeeRepo : GenericReadRepository<Employee> , IEmployeeRepo
    {
        private PMSContext _context;
        public EmployeeRepo(PMSContext context) : base(context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs only when called from Dispose(); nulling the field makes later calls return early.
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
    }
}
