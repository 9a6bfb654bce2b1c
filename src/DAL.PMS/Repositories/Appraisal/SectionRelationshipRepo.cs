/*
 * Keeps links between sections on a caller-supplied PMSContext, with single-row operations plus
 * list inserts and predicate-based bulk removal. Changes are written only when the caller saves
 * the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DAL.PMS.Repositories.Appraisal
{
    public class SectionRelationshipRepo : ISectionRelationshipRepo<SectionRelationship>
    {
        private PMSContext _context;
        public SectionRelationshipRepo(PMSContext context)
        {
            _context = context;
        }
        /// <summary>
        /// Disposes the injected context as well, and clearing the field makes later calls return
        /// early.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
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
        public void Add(SectionRelationship entity)
        {
            _context.SectionRelationships.Add(entity);
        }

        public IQueryable<SectionRelationship> GetAll()
        {
            return _context.SectionRelationships.AsQueryable();
        }

        public SectionRelationship GetById(int code)
        {
            // Returns null when no row has the code.
            return _context.SectionRelationships.FirstOrDefault(x => x.SectionRelationshipCode == code);
        }
        public IEnumerable<SectionRelationship> GetByIds(List<int> codes)
        {
            // Returns a query, not a list, and the Contains call filters by the given codes when
            // the result is enumerated.
            return _context.SectionRelationships.Where(x => codes.Contains(x.SectionRelationshipCode));
        }

        public void Edit(SectionRelationship entity)
        {
            // No stored value is preserved here; every same-named property takes the argument's
            // value.
            var entityDetails = _context.SectionRelationships.SingleOrDefault(c => c.SectionRelationshipCode == entity.SectionRelationshipCode);

            var entry = _context.Entry(entityDetails);

            entry.CurrentValues.SetValues(entity);
        }
        public void Remove(SectionRelationship entity)
        {
            _context.SectionRelationships.Remove(entity);
        }

        public void Remove(Expression<Func<SectionRelationship, bool>> predicate)
        {
            // The predicate is translated to SQL, and a predicate that matches nothing stages no
            // deletions.
            var data = _context.SectionRelationships.Where(predicate);
            _context.SectionRelationships.RemoveRange(data);
        }
        public void Add(IList<SectionRelationship> entities)
        {
           // Stages every entity in the list as an insert.
           _context.SectionRelationships.AddRange(entities);
        }
    }
}
