/*
 * Manages AttendancePointSetup rows together with their five child collections (vacations, time
 * permissions, penalties, missing fingerprints, short and late) in the PMS context. Add and Remove
 * stage the parent and every child collection in one go, and Edit replaces each child collection
 * wholesale while copying the parent's scalars onto the stored row. Nothing is written until
 * SaveChanges is called on the context, so one save applies the whole group. GetAll returns a
 * deferred query; disposing the repository disposes the injected context.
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
    public class AttendancePointSetupRepo : IAttendancePointSetupRepo<AttendancePointSetup>
    {
        private PMSContext _context;
        public AttendancePointSetupRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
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

        public void Add(AttendancePointSetup entity)
        {
            // Each child collection is staged explicitly before the parent itself is added.
            _context.AttendancePointVacations
                .AddRange(entity.AttendancePointVacations);
            _context.AttendancePointTimePermissions
                .AddRange(entity.AttendancePointTimePermissions);

            _context.AttendancePointPenalties
                .AddRange(entity.AttendancePointPenalties);
            _context.AttendancePointMissingFingerprints
                .AddRange(entity.AttendancePointMissingFingerprints);

            _context.AttendancePointShortAndLate
                .AddRange(entity.AttendancePointShortAndLate);
            _context.AttendancePointSetups
                .Add(entity);
        }

        public IQueryable<AttendancePointSetup> GetAll()
        {
            return _context.AttendancePointSetups.AsQueryable();
        }
        public AttendancePointSetup GetById(int code)
        {
            return _context.AttendancePointSetups.FirstOrDefault(x => x.AttendancePointSetupCode == code);
        }
        public void Edit(AttendancePointSetup entity)
        {
            // Loads the stored setup; a duplicated code throws here, and a missing code leaves it
            // null so the next line throws.
            AttendancePointSetup updatedEntity = _context.AttendancePointSetups.SingleOrDefault(c => c.AttendancePointSetupCode == entity.AttendancePointSetupCode);
            // Keeps the original creation date, creator and Hijri creation date, since SetValues
            // at the end would otherwise overwrite them with the caller's values.
            entity.CreationDate = updatedEntity.CreationDate;
            entity.CreatedBy = updatedEntity.CreatedBy;
            entity.CreationDateHijri = updatedEntity.CreationDateHijri;
            // Each child set is replaced, not merged: the stored children are marked deleted and
            // the incoming ones added. For example, three stored penalties and two incoming ones
            // give three deletes and two inserts on save.
            _context.AttendancePointVacations
                .RemoveRange(updatedEntity.AttendancePointVacations);
            _context.AttendancePointVacations
                .AddRange(entity.AttendancePointVacations);

            _context.AttendancePointTimePermissions
                .RemoveRange(updatedEntity.AttendancePointTimePermissions);
            _context.AttendancePointTimePermissions
                .AddRange(entity.AttendancePointTimePermissions);

            _context.AttendancePointPenalties
                .RemoveRange(updatedEntity.AttendancePointPenalties);
            _context.AttendancePointPenalties
                .AddRange(entity.AttendancePointPenalties);

            _context.AttendancePointMissingFingerprints
                .RemoveRange(updatedEntity.AttendancePointMissingFingerprints);
            _context.AttendancePointMissingFingerprints
                .AddRange(entity.AttendancePointMissingFingerprints);

            _context.AttendancePointShortAndLate
                .RemoveRange(updatedEntity.AttendancePointShortAndLate);
            _context.AttendancePointShortAndLate
                .AddRange(entity.AttendancePointShortAndLate);
            // Runs after the child swaps and copies only the parent's scalar values onto the
            // tracked row.
            _context.Entry(updatedEntity).CurrentValues.SetValues(entity);
        }
        public void Remove(AttendancePointSetup entity)
        {
            // Marks all five child collections deleted along with the setup itself, so a single
            // save removes the whole group.
            _context.AttendancePointVacations
                .RemoveRange(entity.AttendancePointVacations);
            _context.AttendancePointTimePermissions
                .RemoveRange(entity.AttendancePointTimePermissions);

            _context.AttendancePointPenalties
              .RemoveRange(entity.AttendancePointPenalties);
            _context.AttendancePointMissingFingerprints
                .RemoveRange(entity.AttendancePointMissingFingerprints);
            _context.AttendancePointShortAndLate
                .RemoveRange(entity.AttendancePointShortAndLate);
            _context.AttendancePointSetups.Remove(entity);
        }
    }
}
