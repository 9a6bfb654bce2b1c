/*
 * Manages appraisal elements together with their five child collections of categories, sections,
 * levels, positions and employees on a caller-supplied PMSContext. Add and Remove stage the parent
 * and each child list together. Edit replaces the stored children wholesale with the incoming ones
 * while keeping the stored creation details. All changes remain pending until the caller saves the
 * context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalElementRepo : IAppraisalElementRepo<AppraisalElement>
    {
        private PMSContext _context;
        public AppraisalElementRepo(PMSContext context)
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
        public void Add(AppraisalElement entity)
        {
            // Each child collection is registered with its own set before the parent, so all of
            // them are staged as inserts for the same save.
            _context.AppraisalElementCategories.AddRange(entity.AppraisalElementCategories);
            _context.AppraisalElementSections.AddRange(entity.AppraisalElementSections);
            _context.AppraisalElementLevels.AddRange(entity.AppraisalElementLevels);
            _context.AppraisalElementPositions.AddRange(entity.AppraisalElementPositions);
            _context.AppraisalElementEmployees.AddRange(entity.AppraisalElementEmployees);

            _context.AppraisalElements.Add(entity);
        }

        public IQueryable<AppraisalElement> GetAll()
        {
            // Returns an unexecuted query, so callers can add filters that run in the database.
            return _context.AppraisalElements.AsQueryable();
        }

        public AppraisalElement GetById(int code)
        {
            return _context.AppraisalElements.FirstOrDefault(x => x.AppraisalElementCode == code);
        }

        public void Edit(AppraisalElement entity)
        {
            var entityDetails = _context.AppraisalElements.SingleOrDefault(c => c.AppraisalElementCode == entity.AppraisalElementCode);

            // The creation fields are copied from the stored row into the argument, so the
            // SetValues call below writes back the originals instead of whatever the caller sent.
            entity.CreationDate = entityDetails.CreationDate;
            entity.CreatedBy = entityDetails.CreatedBy;
            entity.CreationDateHijri = entityDetails.CreationDateHijri;

            // Children are replaced, not merged. For example, two stored categories and three
            // incoming ones stage two deletes and three inserts.
            _context.AppraisalElementCategories.RemoveRange(entityDetails.AppraisalElementCategories);
            _context.AppraisalElementCategories.AddRange(entity.AppraisalElementCategories);

            _context.AppraisalElementSections.RemoveRange(entityDetails.AppraisalElementSections);
            _context.AppraisalElementSections.AddRange(entity.AppraisalElementSections);

            _context.AppraisalElementLevels.RemoveRange(entityDetails.AppraisalElementLevels);
            _context.AppraisalElementLevels.AddRange(entity.AppraisalElementLevels);

            _context.AppraisalElementPositions.RemoveRange(entityDetails.AppraisalElementPositions);
            _context.AppraisalElementPositions.AddRange(entity.AppraisalElementPositions);

            _context.AppraisalElementEmployees.RemoveRange(entityDetails.AppraisalElementEmployees);
            _context.AppraisalElementEmployees.AddRange(entity.AppraisalElementEmployees);

            // SetValues copies scalar values only, which is why the child collections are handled
            // above.
            var entry = _context.Entry(entityDetails);

            entry.CurrentValues.SetValues(entity);
        }
        public void Remove(AppraisalElement entity)
        {
            // Each child collection is staged for deletion alongside the parent, so the save
            // removes the children together with the element.
            _context.AppraisalElementCategories.RemoveRange(entity.AppraisalElementCategories);
            _context.AppraisalElementSections.RemoveRange(entity.AppraisalElementSections);
            _context.AppraisalElementLevels.RemoveRange(entity.AppraisalElementLevels);
            _context.AppraisalElementPositions.RemoveRange(entity.AppraisalElementPositions);
            _context.AppraisalElementEmployees.RemoveRange(entity.AppraisalElementEmployees);
            _context.AppraisalElements.Remove(entity);
        }
    }
}
