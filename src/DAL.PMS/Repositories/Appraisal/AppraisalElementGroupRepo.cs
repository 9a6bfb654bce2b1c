/*
 * Exposes the AppraisalElementGroup set of the PMS EF Core context as a repository. Add, Edit and
 * Remove only stage changes in the context, and the database is written only when SaveChanges is
 * called on that same context. GetAll and GetByIds return deferred queries, so they run when
 * enumerated and need the context still undisposed. Disposing the repository disposes the injected
 * context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalElementGroupRepo : IAppraisalElementGroupRepo<AppraisalElementGroup>
    {
        /// <summary>
        /// Owned by this repository: Dispose disposes it and sets it to null.
        /// </summary>
        private PMSContext _context;

        public AppraisalElementGroupRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Setting the field to null makes a second Dispose return early; after disposal the other
        /// members can no longer be used.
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

        public void Add(AppraisalElementGroup entity)
        {
            _context.AppraisalElementGroup.Add(entity);
        }

        public IQueryable<AppraisalElementGroup> GetAll()
        {
            return _context.AppraisalElementGroup.AsQueryable();
        }
        /// <summary>
        /// Returns null when no group has this code.
        /// </summary>
        public AppraisalElementGroup GetById(int code)
        {
            return _context.AppraisalElementGroup.FirstOrDefault(x => x.AppraisalElementGroupCode == code);
        }

        public IEnumerable<AppraisalElementGroup> GetByIds(List<int> codes)
        {
            // Translated into an IN filter on the given codes; an empty list yields no rows.
            return _context.AppraisalElementGroup.Where(x => codes.Contains(x.AppraisalElementGroupCode));
        }
        public void Edit(AppraisalElementGroup entity)
        {
            // Loads the tracked stored row; SingleOrDefault throws if two rows share the code and
            // returns null if none does, in which case the Audit access below throws.
            AppraisalElementGroup updatedEntity = _context.AppraisalElementGroup.SingleOrDefault(c => c.AppraisalElementGroupCode == entity.AppraisalElementGroupCode);
            // Overwrites the caller's creation audit fields with the stored ones, so SetValues
            // cannot change who created the group or when.
            entity.Audit.CreationDate = updatedEntity.Audit.CreationDate;
            entity.Audit.CreatedBy = updatedEntity.Audit.CreatedBy;
            _context.Entry(updatedEntity).CurrentValues.SetValues(entity);
            // SetValues copies only the entry's own scalar properties, so the Audit object is
            // copied through its own entry.
            _context.Entry(updatedEntity.Audit).CurrentValues.SetValues(entity.Audit);
        }
        public void Remove(AppraisalElementGroup entity)
        {
            _context.AppraisalElementGroup.Remove(entity);
        }
       
    }
}
