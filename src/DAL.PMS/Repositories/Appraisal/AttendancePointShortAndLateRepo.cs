/*
 * Repository for AttendancePointShortAndLate rows of the PMS context, a set that
 * AttendancePointSetupRepo also fills and clears as children of a setup. Add, Edit and Remove only
 * change tracked state until SaveChanges runs on the context; GetAll returns a query that executes
 * when enumerated.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AttendancePointShortAndLateRepo : IAttendancePointShortAndLateRepo<AttendancePointShortAndLate>
    {
        private PMSContext _context;
        public AttendancePointShortAndLateRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context given to the constructor and clears the field so repeated calls
        /// return early.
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

        public void Add(AttendancePointShortAndLate entity)
        {
            _context.AttendancePointShortAndLate.Add(entity);
        }

        public IQueryable<AttendancePointShortAndLate> GetAll()
        {
            return _context.AttendancePointShortAndLate.AsQueryable();
        }
        public AttendancePointShortAndLate GetById(int code)
        {
            return _context.AttendancePointShortAndLate.FirstOrDefault(x => x.AttendancePointShortAndLateCode == code);
        }
        public void Edit(AttendancePointShortAndLate entity)
        {
            // Null when no row has the code, which makes the Entry call below fail; throws if the
            // code matches more than one row.
            AttendancePointShortAndLate updatedEntity = _context.AttendancePointShortAndLate.SingleOrDefault(c => c.AttendancePointShortAndLateCode == entity.AttendancePointShortAndLateCode);
            // Copies scalar values only; the ones that differ become modified on the tracked row.
            _context.Entry(updatedEntity).CurrentValues.SetValues(entity);
        }
        public void Remove(AttendancePointShortAndLate entity)
        {
            _context.AttendancePointShortAndLate.Remove(entity);
        }
    }
}
