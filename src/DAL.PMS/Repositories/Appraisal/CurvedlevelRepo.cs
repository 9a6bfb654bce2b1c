/*
 * Gives add, query, lookup, edit and remove access to curved level rows on a shared PMSContext,
 * staging each change for a later save; disposing the repository disposes that context.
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
    public class CurvedlevelRepo : ICurvedlevelRepo<Curvedlevel>
    {
        PMSContext _context;
        public CurvedlevelRepo(PMSContext context)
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
        public void Add(Curvedlevel entity)
        {
            _context.Curvedlevels.Add(entity);
        }

        public IQueryable<Curvedlevel> GetAll()
        {
            // Returns a deferred query: filters the caller adds run in the database, and the query
            // executes only when enumerated, which needs the context still undisposed.
            return _context.Curvedlevels.AsQueryable();
        }

        public Curvedlevel GetById(int code)
        {
            // Yields null when no level has this code.
            return _context.Curvedlevels.FirstOrDefault(x => x.CurvedlevelCode == code);
        }

        public void Edit(Curvedlevel entity)
        {
            Curvedlevel p = _context.Curvedlevels.SingleOrDefault(c => c.CurvedlevelCode == entity.CurvedlevelCode);
            // SetValues copies only scalar values onto the tracked level; if no row has the code,
            // p is null and this call throws.
            _context.Entry(p).CurrentValues.SetValues(entity);

        }

        public void Remove(Curvedlevel entity)
        {
            _context.Curvedlevels.Remove(entity);
        }

       
    }
}
