/*
 * Wraps the attendance point vacation rows of a shared PMSContext in add, query, lookup, edit and
 * remove calls. Each call only stages changes on the context and nothing here saves, so writes
 * reach the database once the context itself is saved.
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
    public class AttendancePointVacationRepo : IAttendancePointVacationRepo<AttendancePointVacation>
    {
        PMSContext _context;
        public AttendancePointVacationRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context this repository was handed and nulls the field, so a second call
        /// returns at once and any later call on this repository meets a null context.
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
        public void Add(AttendancePointVacation entity)
        {
            _context.AttendancePointVacations.Add(entity);
        }

        public IQueryable<AttendancePointVacation> GetAll()
        {
            return _context.AttendancePointVacations.AsQueryable();
        }

        public AttendancePointVacation GetById(int code)
        {
            return _context.AttendancePointVacations.FirstOrDefault(x => x.AttendancePointVacationCode == code);
        }

        public void Edit(AttendancePointVacation entity)
        {
            AttendancePointVacation p = _context.AttendancePointVacations.SingleOrDefault(c => c.AttendancePointVacationCode == entity.AttendancePointVacationCode);
            // Copies the incoming object's scalar values onto the tracked row found by code;
            // SingleOrDefault throws if two rows share that code.
            _context.Entry(p).CurrentValues.SetValues(entity);

        }

        public void Remove(AttendancePointVacation entity)
        {
            _context.AttendancePointVacations.Remove(entity);
        }

       
    }
}
