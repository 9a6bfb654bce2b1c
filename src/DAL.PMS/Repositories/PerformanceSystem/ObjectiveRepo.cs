/*
 * Stages create, update, delete and query operations for objectives, their audit record and their
 * department links on the shared EF Core context; nothing is saved here, so changes stay pending
 * until the context is saved. Edit merges the incoming values into the tracked row while keeping
 * its original creator and creation date, then swaps the stored department links for the incoming
 * set.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class ObjectiveRepo : IObjectiveRepo<Objective>
    {
        private PMSContext _context;

        public ObjectiveRepo(PMSContext context)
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
        public void Add(Objective entity)
        {
            _context.Objectives.Add(entity);
        }
        public void Edit(Objective entity)
        {
            var old = _context.Objectives.SingleOrDefault(c => c.ObjectiveCode == entity.ObjectiveCode);
            // Audit is a reference the query above does not load, so it is loaded explicitly
            // before its creation fields are read; a missing objective leaves old null and throws
            // here.
            _context.Entry(old)
                 .Reference(p => p.Audit)
                .Load();
            entity.Audit.CreationDate = old.Audit.CreationDate;
            entity.Audit.CreatedBy = old.Audit.CreatedBy;

            // SetValues copies scalar values only, so the audit row is updated through its own
            // entry on the next line.
            _context.Entry(old).CurrentValues.SetValues(entity);
            _context.Entry(old.Audit).CurrentValues.SetValues(entity.Audit);

            // The null checks skip the remove or add when a collection was never populated, so an
            // edit that carries no departments just clears the stored links.
            if (old.ObjectiveDepartments != null && old.ObjectiveDepartments.Any())
            {
                _context.ObjectiveDepartments.RemoveRange(old.ObjectiveDepartments);
            }

            if (entity.ObjectiveDepartments != null && entity.ObjectiveDepartments.Any())
            {
                _context.ObjectiveDepartments.AddRange(entity.ObjectiveDepartments);
            }
        }
        public IQueryable<Objective> GetAllQueryable()
        {
            return _context.Objectives.AsQueryable();
        }
        /// <summary>
        /// Unlike the two queryable methods, this runs the query at once and loads the whole table
        /// into memory.
        /// </summary>
        public IEnumerable<Objective> GetAll()
        {
            return _context.Objectives.ToList();
        }
        public IQueryable<Objective> GetAllSearch()
        {
            return _context.Objectives.AsQueryable();
        }

        public Objective GetById(int id)
        {
            // Departments are included so that an objective fetched here can be passed to Remove
            // and have its links deleted with it.
            return _context.Objectives.Include(p => p.ObjectiveDepartments).FirstOrDefault(x => x.ObjectiveCode == id);
        }
        public void Remove(Objective entity)
        {
            if (entity.ObjectiveDepartments != null && entity.ObjectiveDepartments.Any())
            {
                _context.ObjectiveDepartments.RemoveRange(entity.ObjectiveDepartments);
            }

            _context.Objectives.Remove(entity);
        }
    }
}
