/*
 * Repository for AttendancePointTimePermission rows of the PMS context; AttendancePointSetupRepo
 * writes to the same set when it adds, replaces or removes a setup's time permissions. Add, Edit
 * and Remove are staged in the context and persisted by the next SaveChanges, and GetAll returns a
 * deferred query that needs the context still open when enumerated.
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
    public class AttendancePointTimePermissionRepo : IAttendancePointTimePermissionRepo<AttendancePointTimePermission>
    {
        private  PMSContext _context;

        public AttendancePointTimePermissionRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Owns disposal of the injected context; the null assignment turns a repeated call into a
        /// no-op.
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

        public void Add(AttendancePointTimePermission entity)
        {
            _context.AttendancePointTimePermissions.Add(entity);
        }

        public IQueryable<AttendancePointTimePermission> GetAll()
        {
            return _context.AttendancePointTimePermissions.AsQueryable();
        }
        public AttendancePointTimePermission GetById(int code)
        {
            return _context.AttendancePointTimePermissions.FirstOrDefault(x => x.AttendancePointTimePermissionCode == code);
        }
        public void Edit(AttendancePointTimePermission entity)
        {
            // Locates the tracked row by code; SingleOrDefault returns null when it is absent,
            // which makes the Entry call fail, and throws if the code is duplicated.
            AttendancePointTimePermission updatedEntity = _context.AttendancePointTimePermissions.SingleOrDefault(c => c.AttendancePointTimePermissionCode == entity.AttendancePointTimePermissionCode);
            // Property values from the incoming object overwrite the tracked row's; navigations
            // are not copied.
            _context.Entry(updatedEntity).CurrentValues.SetValues(entity);
        }
        public void Remove(AttendancePointTimePermission entity)
        {
            _context.AttendancePointTimePermissions.Remove(entity);
        }
    }
}
