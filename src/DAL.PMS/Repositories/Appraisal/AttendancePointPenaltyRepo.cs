/*
 * Repository for AttendancePointPenalty rows in the PMS context: GetAll returns a deferred query,
 * GetById the first match or null, and Add, Edit and Remove stage changes for the next SaveChanges
 * on the context. The same set is also written by AttendancePointSetupRepo, which replaces a
 * setup's penalties wholesale on edit.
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
    public class AttendancePointPenaltyRepo : IAttendancePointPenaltyRepo<AttendancePointPenalty>
    {
        private  PMSContext _context;

        public AttendancePointPenaltyRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context passed to the constructor, so that context cannot be used elsewhere
        /// afterwards.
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

        public void Add(AttendancePointPenalty entity)
        {
            _context.AttendancePointPenalties.Add(entity);
        }

        public IQueryable<AttendancePointPenalty> GetAll()
        {
            return _context.AttendancePointPenalties.AsQueryable();
        }
        public AttendancePointPenalty GetById(int code)
        {
            return _context.AttendancePointPenalties.FirstOrDefault(x => x.AttendancePointPenaltyCode == code);
        }
        public void Edit(AttendancePointPenalty entity)
        {
            // SingleOrDefault throws on a duplicated code and returns null when the code is
            // unknown, which makes the Entry call fail.
            AttendancePointPenalty updatedEntity = _context.AttendancePointPenalties.SingleOrDefault(c => c.AttendancePointPenaltyCode == entity.AttendancePointPenaltyCode);
            // Only scalar values are copied onto the tracked row; navigation properties of the
            // incoming object are not.
            _context.Entry(updatedEntity).CurrentValues.SetValues(entity);
        }
        public void Remove(AttendancePointPenalty entity)
        {
            _context.AttendancePointPenalties.Remove(entity);
        }
       
    }
}
