/*
 * Keeps curves and their curved levels in step on a shared PMSContext, so adding, editing or
 * removing a curve also stages the matching changes to its level rows. Edit swaps the whole level
 * set rather than matching levels one by one, and nothing is saved until the context is.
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
    public class CurveRepo : ICurveRepo<Curve>
    {
        PMSContext _context;

        public CurveRepo(PMSContext context)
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

        public void Add(Curve entity)
        {
            _context.Curvedlevels.AddRange(entity.Curvedlevels);
            _context.Curves.Add(entity);
        }

        public IQueryable<Curve> GetAll()
        {
            return _context.Curves.AsQueryable();
        }

        public Curve GetById(int code)
        {
            return _context.Curves.FirstOrDefault(x => x.CurveCode == code);
        }

        public void Edit(Curve entity)
        {
            Curve p = _context.Curves.SingleOrDefault(c => c.CurveCode == entity.CurveCode);

            // Carries the stored creation fields onto the incoming curve so that SetValues below
            // writes them back unchanged instead of whatever the caller sent.
            entity.CreationDate = p.CreationDate;
            entity.CreatedBy = p.CreatedBy;

            // Removes the levels reached through the stored curve and adds the incoming ones, so
            // the curve ends with exactly the caller's levels.
            _context.Curvedlevels.RemoveRange(p.Curvedlevels);
            _context.Curvedlevels.AddRange(entity.Curvedlevels);

            _context.Entry(p).CurrentValues.SetValues(entity);
        }

        public void Remove(Curve entity)
        {
            _context.Curvedlevels.RemoveRange(entity.Curvedlevels);
            _context.Curves.Remove(entity);
        }
    }
}
