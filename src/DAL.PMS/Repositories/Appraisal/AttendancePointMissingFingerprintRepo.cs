/*
 * Repository for AttendancePointMissingFingerprint rows in the PMS context. GetAll loads the
 * entire set into a list immediately, while Add, Edit and Remove only change what the context
 * tracks until SaveChanges is called on it. AttendancePointSetupRepo also adds and removes rows in
 * this same set as children of a setup.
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
    public class AttendancePointMissingFingerprintRepo : IAttendancePointMissingFingerprintRepo<AttendancePointMissingFingerprint>
    {
        private PMSContext _context;
        public AttendancePointMissingFingerprintRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the injected context; afterwards the field is null, so a second call stops at
        /// the check.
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

        public void Add(AttendancePointMissingFingerprint entity)
        {
            _context.AttendancePointMissingFingerprints.Add(entity);
        }

        public IEnumerable<AttendancePointMissingFingerprint> GetAll()
        {
           return _context.AttendancePointMissingFingerprints.ToList();
        }
        public AttendancePointMissingFingerprint GetById(int code)
        {
            return _context.AttendancePointMissingFingerprints.FirstOrDefault(x => x.AttendancePointMissingFingerprintCode == code);
        }
        public void Edit(AttendancePointMissingFingerprint entity)
        {
            // Finds the tracked row with the same code; no match leaves null, which makes the
            // Entry call fail, and two or more matches throw.
            AttendancePointMissingFingerprint updatedEntity = _context.AttendancePointMissingFingerprints.SingleOrDefault(c => c.AttendancePointMissingFingerprintCode == entity.AttendancePointMissingFingerprintCode);
            // Copies the incoming scalar values onto the tracked row, marking changed ones
            // modified for the next save.
            _context.Entry(updatedEntity).CurrentValues.SetValues(entity);
        }
        public void Remove(AttendancePointMissingFingerprint entity)
        {
            _context.AttendancePointMissingFingerprints.Remove(entity);
        }
    }
}
