/*
 * Repository over the SupervisorPrivilegeEmployees set of PMSContext. Add, Edit and Remove only
 * stage changes in the context until the caller saves it. GetAll runs the query at once and
 * returns a materialized list, not a query. Disposing the repository disposes the context it was
 * given.
 */
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.ApplicationContext;
using DAL.PMS.IRepositories.Appraisal;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class SupervisorPrivilegeEmployeeRepo : ISupervisorPrivilegeEmployeeRepo<SupervisorPrivilegeEmployee>
    {
        private PMSContext _context;

        public SupervisorPrivilegeEmployeeRepo(PMSContext context)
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
        /// Disposes the context at most once. The null check makes repeat calls return without
        /// touching a disposed context.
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

        public void Add(SupervisorPrivilegeEmployee entity)
        {
            _context.SupervisorPrivilegeEmployees.Add(entity);
        }

        /// <summary>
        /// ToList loads every row into memory, so later filtering happens in memory rather than in
        /// the database.
        /// </summary>
        public IEnumerable<SupervisorPrivilegeEmployee> GetAll()
        {
            return _context.SupervisorPrivilegeEmployees.ToList();
        }

        public SupervisorPrivilegeEmployee GetById(int code)
        {
            // Returns null when no row has the code.
            return _context.SupervisorPrivilegeEmployees.FirstOrDefault(x => x.SupervisorPrivilegeEmployeeCode == code);
        }

        /// <summary>
        /// Finds the tracked row with the same key and overwrites its current values with those of
        /// the incoming entity. Unlike PromotionStatusRepo.Edit, no field is preserved. If no row
        /// matches, p is null and the call throws.
        /// </summary>
        public void Edit(SupervisorPrivilegeEmployee entity)
        {
            var p = _context.SupervisorPrivilegeEmployees.SingleOrDefault(c => c.SupervisorPrivilegeEmployeeCode == entity.SupervisorPrivilegeEmployeeCode);

            _context.Entry(p).CurrentValues.SetValues(entity);
        }

        public void Remove(SupervisorPrivilegeEmployee entity)
        {
            _context.SupervisorPrivilegeEmployees.Remove(entity);
        }
    }
}
