/*
 * Reads and stages changes to category-to-department links through an Entity Framework PMSContext
 * passed in by the caller. Add, Edit and Remove only alter what the context tracks. Nothing here
 * calls SaveChanges, so changes reach the database only when the context is saved.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalCategoryDepartmentRepo : IAppraisalCategoryDepartmentRepo<AppraisalCategoryDepartment>
    {
        private PMSContext _context;
        public AppraisalCategoryDepartmentRepo(PMSContext context)
        {
            _context = context;
        }
        /// <summary>
        /// Disposing the repository also disposes the injected context, so anything else sharing
        /// that context loses it. Later calls return early because the field is cleared.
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
        public void Add(AppraisalCategoryDepartment entity)
        {
            _context.AppraisalCategoryDepartments.Add(entity);
        }

        public IEnumerable<AppraisalCategoryDepartment> GetAll()
        {
            return _context.AppraisalCategoryDepartments.ToList();
        }

        public AppraisalCategoryDepartment GetById(int code)
        {
            return _context.AppraisalCategoryDepartments.FirstOrDefault(x => x.AppraisalCategoryDepartmentCode == code);
        }

        public void Edit(AppraisalCategoryDepartment entity)
        {
            // Loads the stored row by code: SingleOrDefault yields null if none matches and throws
            // if several do. SetValues then copies the argument's same-named values onto that
            // tracked row.
            var entityDetails = _context.AppraisalCategoryDepartments.SingleOrDefault(c => c.AppraisalCategoryDepartmentCode == entity.AppraisalCategoryDepartmentCode);
            var entry = _context.Entry(entityDetails);

            entry.CurrentValues.SetValues(entity);
        }
        public void Remove(AppraisalCategoryDepartment entity)
        {
            _context.AppraisalCategoryDepartments.Remove(entity);
        }

        public IList<AppraisalCategoryDepartment> GetAllCategoryDepartmentByDepartmentCode(string departmentCode)
        {
            // Runs at once and returns a list, which is empty when no row has that department
            // code.
            return _context.AppraisalCategoryDepartments.Where(p=>p.DepartmentCode == departmentCode).ToList();
        }
    }
}
