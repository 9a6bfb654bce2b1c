/*
 * Reads and stages changes to EmployeeEvaluation rows through a PMSContext given by the caller,
 * and finds the EmployeeEvaluationCategory rows that belong to a filtered set of evaluations.
 * Unlike the category and item repositories, GetAll loads the whole table into memory instead of
 * returning a query. Edit keeps the stored creation fields, and saving is left to the owner of the
 * context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using DALTATO.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;


namespace DAL.PMS.Repositories.Appraisal
{
    public class EmployeeEvaluationRepo : IEmployeeEvaluationRepo<EmployeeEvaluation>
    {
        private PMSContext _context { get; set; }

        public EmployeeEvaluationRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the shared context it was given; repeated calls are harmless because the field
        /// is nulled.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        public void Add(EmployeeEvaluation entity)
        {
            _context.EmployeeEvaluations.Add(entity);
        }

        public IEnumerable<EmployeeEvaluation> GetAll()
        {
            return _context.EmployeeEvaluations.ToList();
        }

        /// <summary>
        /// FirstOrDefault returns null when no evaluation has this code.
        /// </summary>
        public EmployeeEvaluation GetById(int code)
        {
            return _context.EmployeeEvaluations.FirstOrDefault(x => x.EmployeeEvaluationCode == code);
        }

        public void Edit(EmployeeEvaluation entity)
        {
            // Throws later if no row has this code, because Entry then receives null.
            var dbEntity = _context.EmployeeEvaluations.SingleOrDefault(c => c.EmployeeEvaluationCode == entity.EmployeeEvaluationCode);
            // Copying these from the stored row stops SetValues from overwriting the original
            // creation values with whatever the caller sent.
            entity.CreationDate = dbEntity.CreationDate;
            entity.CreatedBy = dbEntity.CreatedBy;
            entity.CreationDateHijri = dbEntity.CreationDateHijri;
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }

        public void Remove(EmployeeEvaluation entity)
        {
            _context.EmployeeEvaluations.Remove(entity);
        }

        public List<EmployeeEvaluationCategory> GetEvaluationCategoryList(int evaluationTypeCode, int evaluationPeriodCode, string departmentCode, string SectionCode, List<int> empPositionList)
        {
            // Department is always compared, while section and the list filter only when
            // non-empty, so an empty department matches only rows whose DepartmentCode equals that
            // value. A null list throws at Count. The matching codes are loaded into memory first.
            var employeeEvaluationCodes = _context.EmployeeEvaluations.Where(p => p.EvaluationTypeCode == evaluationTypeCode && p.EvaluationPeriodCode == evaluationPeriodCode).Where(p => p.DepartmentCode == departmentCode).WhereIf(!string.IsNullOrEmpty(SectionCode), p => p.SectionCode == SectionCode).WhereIf((empPositionList.Count > 0), p => empPositionList.Contains(p.EmployeeCode)).Select(p => p.EmployeeEvaluationCode).ToList();

            // The loaded codes become a membership filter; if no evaluation matched, the result is
            // an empty list.
            return _context.EmployeeEvaluationCategories.Where(x => employeeEvaluationCodes.Contains(x.EmployeeEvaluationCode)).ToList();
        }
    }
}
