/*
 * Reads and stages changes to EmployeeEvaluationCategory rows through a PMSContext given by the
 * caller, and also returns EmployeeEvaluation rows filtered by type, period and optional
 * organisational codes. Add, Edit and Remove only change what the context tracks, and nothing here
 * saves, so whoever owns the context decides when the writes reach the database.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using DALTATO.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EmployeeEvaluationCategoryRepo : IEmployeeEvaluationCategoryRepo<EmployeeEvaluationCategory>
    {
        /// <summary>
        /// Set once by the constructor and cleared by Dispose; every other member uses it without a
        /// null check.
        /// </summary>
        private PMSContext _context { get; set; }

        public EmployeeEvaluationCategoryRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing the repository disposes the context it was given, so any other holder of that
        /// same instance cannot use it afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        public void Add(EmployeeEvaluationCategory entity)
        {
            _context.EmployeeEvaluationCategories.Add(entity);
        }

        /// <summary>
        /// Returns a deferred query, so filters added by callers run in the database and nothing
        /// executes until the result is enumerated.
        /// </summary>
        public IQueryable<EmployeeEvaluationCategory> GetAll()
        {
            return _context.EmployeeEvaluationCategories.AsQueryable();
        }

        public EmployeeEvaluationCategory GetById(int code)
        {
            return _context.EmployeeEvaluationCategories.FirstOrDefault(x => x.EmployeeEvaluationCategoryCode == code);
        }

        public void Edit(EmployeeEvaluationCategory entity)
        {
            // The code must match exactly one stored row: with no match dbEntity is null and the
            // Entry call throws, and with two matches SingleOrDefault throws.
            var dbEntity = _context.EmployeeEvaluationCategories.SingleOrDefault(c => c.EmployeeEvaluationCategoryCode == entity.EmployeeEvaluationCategoryCode);
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }

        public void Remove(EmployeeEvaluationCategory entity)
        {
            _context.EmployeeEvaluationCategories.Remove(entity);
        }

        public List<EmployeeEvaluation> GetEmployeeEvaluationList(int evaluationTypeCode, int evaluationPeriodCode, string departmentCode, string SectionCode, List<int> empPositionList, string divisionCode = "")
        {
            // Type and period always filter. Department, section and division filter only when
            // non-empty, and the list is matched against EmployeeCode only when it has items. For
            // example, an empty department and an empty list return every evaluation of that type
            // and period. A null list throws at Count.
            return _context.EmployeeEvaluations.Where(p => p.EvaluationTypeCode == evaluationTypeCode && p.EvaluationPeriodCode == evaluationPeriodCode).WhereIf(!string.IsNullOrEmpty(departmentCode), p => p.DepartmentCode == departmentCode).WhereIf(!string.IsNullOrEmpty(SectionCode), p => p.SectionCode == SectionCode).WhereIf(!string.IsNullOrEmpty(divisionCode), p => p.DivisionCode == divisionCode).WhereIf((empPositionList.Count > 0), p => empPositionList.Contains(p.EmployeeCode)).ToList();
        }
    }
}
