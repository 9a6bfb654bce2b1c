/*
 * Stages create, update, delete and query operations for appraisal categories and their child
 * category types on the shared EF Core context, and replaces a department's category links in one
 * batch. None of the methods calls SaveChanges, so every change stays pending in the context until
 * it is saved. Edit and Remove keep the child types in step with the parent by deleting the stored
 * ones and adding the incoming ones alongside the parent change.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalCategoryRepo : IAppraisalCategoryRepo<AppraisalCategory>
    {
        private PMSContext _context;

        public AppraisalCategoryRepo(PMSContext context)
        {
            _context = context;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }
        /// <summary>
        /// Disposes the context that was passed in, so any other holder of that same instance can
        /// no longer use it; setting it to null makes a second Dispose a no-op, while other methods
        /// then throw NullReferenceException.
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
        public void Add(AppraisalCategory entity)
        {
            _context.AppraisalCategoryTypes.AddRange(entity.AppraisalCategoryTypes);
            _context.AppraisalCategories.Add(entity);
        }
        public void Edit(AppraisalCategory entity)
        {
            // SingleOrDefault throws when two categories share the code, and a missing category
            // leaves old null so the next line throws. The creation fields are copied onto the
            // incoming entity so that SetValues below writes the stored values back instead of
            // overwriting them.
            var old = _context.AppraisalCategories.SingleOrDefault(c => c.AppraisalCategoryCode == entity.AppraisalCategoryCode);
            entity.CreationDate = old.CreationDate;
            entity.CreatedBy = old.CreatedBy;
            entity.CreationDateHijri = old.CreationDateHijri;

            // Child types are replaced wholesale, because SetValues copies scalar properties only
            // and never collections.
            _context.AppraisalCategoryTypes.RemoveRange(old.AppraisalCategoryTypes);
            _context.AppraisalCategoryTypes.AddRange(entity.AppraisalCategoryTypes);
            _context.Entry(old).CurrentValues.SetValues(entity);
        }
        public IQueryable<AppraisalCategory> GetAll()
        {
            return _context.AppraisalCategories.AsQueryable();
        }
        public AppraisalCategory GetById(int code)
        {
            return _context.AppraisalCategories.FirstOrDefault(x => x.AppraisalCategoryCode == code);
        }
        public void Remove(AppraisalCategory entity)
        {
            _context.AppraisalCategoryTypes.RemoveRange(entity.AppraisalCategoryTypes);
            _context.AppraisalCategories.Remove(entity);
        }

        public void SaveRange(List<AppraisalCategoryDepartment> lstAppraisalCategoryDepartment)
        {
            // The department comes from the first item only, so every item must share it, and an
            // empty list throws ArgumentOutOfRangeException. For a list of D1 items, all stored D1
            // links are deleted and the list is inserted in their place.
            string departmentCode = lstAppraisalCategoryDepartment[0].DepartmentCode;
            var lst = _context.AppraisalCategoryDepartments.Where(p => p.DepartmentCode == departmentCode);
            _context.AppraisalCategoryDepartments.RemoveRange(lst);
            _context.AppraisalCategoryDepartments.AddRange(lstAppraisalCategoryDepartment);
        }
    }
}
