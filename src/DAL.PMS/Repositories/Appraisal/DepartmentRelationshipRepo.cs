/*
 * Keeps links between pairs of departments on a caller-supplied PMSContext, each row holding a
 * DepartmentCode and a RelatedDepartmentCode. Besides single-row operations, it adds lists and
 * removes rows in bulk, either by department or by a predicate. Every change stays pending until
 * the caller saves the context.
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
    public class DepartmentRelationshipRepo : IDepartmentRelationshipRepo<DepartmentRelationship>
    {
        private PMSContext _context;
        public DepartmentRelationshipRepo(PMSContext context)
        {
            _context = context;
        }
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
        public void Add(DepartmentRelationship entity)
        {
            _context.DepartmentRelationships.Add(entity);
        }

        public IQueryable<DepartmentRelationship> GetAll()
        {
            return _context.DepartmentRelationships.AsQueryable();
        }

        public DepartmentRelationship GetById(int code)
        {
            return _context.DepartmentRelationships.FirstOrDefault(x => x.DepartmentRelationshipCode == code);
        }
        public IEnumerable<DepartmentRelationship> GetByIds(List<int> codes)
        {
            // The query is deferred: the codes list is read when the result is enumerated, and an
            // empty list matches no rows.
            return _context.DepartmentRelationships.Where(x => codes.Contains(x.DepartmentRelationshipCode));
        }

        public void Edit(DepartmentRelationship entity)
        {
            var entityDetails = _context.DepartmentRelationships.SingleOrDefault(c => c.DepartmentRelationshipCode == entity.DepartmentRelationshipCode);

            // Keeps the stored creation fields so that SetValues does not overwrite them with the
            // caller's values.
            entity.CreationDate = entityDetails.CreationDate;
            entity.CreatedBy = entityDetails.CreatedBy;
            entity.CreationDateHijri = entityDetails.CreationDateHijri;

            var entry = _context.Entry(entityDetails);

            entry.CurrentValues.SetValues(entity);
        }
        public void Remove(DepartmentRelationship entity)
        {
            _context.DepartmentRelationships.Remove(entity);
        }

        public void Remove(string departmentCode)
        {
            // Matches either side of the link. For code "D1", a row D1→D2 and a row D3→D1 are both
            // removed.
            var data = _context.DepartmentRelationships.Where(p=>p.DepartmentCode == departmentCode || p.RelatedDepartmentCode == departmentCode);
            _context.DepartmentRelationships.RemoveRange(data);
        }

        public void Remove(Expression<Func<DepartmentRelationship, bool>> predicate)
        {
            // The predicate is an expression, not a delegate, so the filter runs in the database.
            // RemoveRange then enumerates the matches and marks each one for deletion.
            var data = _context.DepartmentRelationships.Where(predicate);
            _context.DepartmentRelationships.RemoveRange(data);
        }

        public void Add(IList<DepartmentRelationship> entities)
        {
           // Stages all the entities as inserts in one call.
           _context.DepartmentRelationships.AddRange(entities);
        }
    }
}
