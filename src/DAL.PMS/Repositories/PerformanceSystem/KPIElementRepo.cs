/*
 * Stages add, edit, read and delete work for KPI elements and their department and user-type link
 * rows on the injected PMSContext. Edit replaces those links wholesale, removing the stored ones
 * and adding the incoming ones. GetById includes both link collections, so an element passed on to
 * Remove has them loaded. Nothing here saves, and disposing the repository disposes the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class KPIElementRepo : IKPIElementRepo<KPIElement>, IDisposable
    {
        private PMSContext _context;
        /// <summary>
        /// KPIElement
        /// </summary>
        public KPIElementRepo(PMSContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Dispose parameter values
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose declaration
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_context != null)
                {
                    _context.Dispose();
                    _context = null;
                }
            }
        }

        /// <summary>
        /// adds KPI Element
        /// </summary>
        public void Add(KPIElement entity)
        {
            _context.KPIElements.Add(entity);
        }

        /// <summary>
        /// edit KPI element and create modify
        /// </summary>
        public void Edit(KPIElement entity)
        {
            // Expects exactly one stored element with this code; several matches throw and none
            // leaves the lookup null.
            var assignToUpdate = _context.KPIElements.SingleOrDefault(c => c.KPIElementCode == entity.KPIElementCode);

            _context.Entry(assignToUpdate).Reference(p => p.Audit).Load();
            // Preserves the stored creator and creation date by writing them onto the incoming
            // entity before copying its values.
            entity.Audit.CreationDate = assignToUpdate.Audit.CreationDate;
            entity.Audit.CreatedBy = assignToUpdate.Audit.CreatedBy;

            _context.Entry(assignToUpdate).CurrentValues.SetValues(entity);
            // SetValues copies only scalar properties, so Audit is copied separately and the link
            // collections are handled below.
            _context.Entry(assignToUpdate.Audit).CurrentValues.SetValues(entity.Audit);

            // Stored links are staged for removal before the incoming ones are added. The lookup
            // above does not Include them, so only links already loaded on the tracked element are
            // seen here.
            if (assignToUpdate.KPIElementDepartments != null && assignToUpdate.KPIElementDepartments.Any())
            {
                _context.KPIElementDepartments.RemoveRange(assignToUpdate.KPIElementDepartments);
            }
            if (assignToUpdate.KPIElementUserType != null && assignToUpdate.KPIElementUserType.Any())
            {
                _context.KPIElementUserTypes.RemoveRange(assignToUpdate.KPIElementUserType);

            }
            // Incoming links are added as new rows; a null or empty collection adds nothing of
            // that kind.
            if (entity.KPIElementDepartments != null && entity.KPIElementDepartments.Any())
            {
                _context.KPIElementDepartments.AddRange(entity.KPIElementDepartments);
            }
            if (entity.KPIElementUserType != null && entity.KPIElementUserType.Any())
            {
                _context.KPIElementUserTypes.AddRange(entity.KPIElementUserType);
            }
        }

        public IQueryable<KPIElement> GetAllQueryable()
        {
            return _context.KPIElements.AsQueryable();
        }

        public IEnumerable<KPIElement> GetAll()
        {
            // Runs the query at once and returns every element in a list, unlike the deferred
            // queries beside it.
            return _context.KPIElements.ToList();
        }

        public IQueryable<KPIElement> GetAllSearch()
        {
            // The same query as GetAllQueryable, with nothing included.
            return _context.KPIElements.AsQueryable();
        }

        public KPIElement GetById(int id)
        {
            return _context.KPIElements.Include(p => p.KPIElementUserType)
                .Include(p => p.KPIElementDepartments)
                .Where(x => x.KPIElementCode == id)
                .FirstOrDefault();
        }

        /// <summary>
        /// delete record
        /// </summary>
        public void Remove(KPIElement entity)
        {
            // Link rows are staged before the element itself, and only collections already loaded
            // on the entity, as GetById provides, are seen.
            if (entity.KPIElementUserType != null && entity.KPIElementUserType.Any())
            {
                _context.KPIElementUserTypes.RemoveRange(entity.KPIElementUserType);
            }
            if (entity.KPIElementDepartments != null && entity.KPIElementDepartments.Any())
            {
                _context.KPIElementDepartments.RemoveRange(entity.KPIElementDepartments);
            }
            _context.KPIElements.Remove(entity);
        }
    }
}
