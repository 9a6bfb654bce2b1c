/*
 * Stores which employees belong to an appraisal setting and under which sub-evaluation, using one
 * injected EF Core context that Dispose releases. Save replaces a setting's whole employee list by
 * staging deletes of the current rows and inserts of the new ones; nothing here calls SaveChanges.
 * The reads all filter by setting code. They then narrow either to rows flagged IsOutFilter or to
 * rows of one sub-evaluation whose SubjectToEvaluate equals 1.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using Microsoft.EntityFrameworkCore;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppraisalSettingEmployeeRepo : IAppraisalSettingEmployeeRepo<AppraisalSettingEmployee>
    {
        private PMSContext _context;

        #region Constructors

        public AppraisalSettingEmployeeRepo(PMSContext context)
        {
            _context = context;
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the injected context and nulls the field, so a second Dispose returns early and
        /// later calls on this repository find no context.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            if (_context == null)
            {
                return;
            }

            _context.Dispose();
            _context = null;
        }

        #endregion

        #region Methods
        
        public void Add(List<AppraisalSettingEmployee> entities)
        {
            _context.AppraisalSettingEmployees.AddRange(entities);
        }

        public void Save(int appraisalSettingCode, List<AppraisalSettingEmployee> entities)
        {
            // Loads the current rows so they can be removed. For example, if setting 5 holds three
            // rows and entities has two, three deletes and two inserts are staged, and one later
            // save applies them together.
            var currentAppraisalSettingEmp = _context.AppraisalSettingEmployees.Where(p => p.AppraisalSettingCode == appraisalSettingCode).ToList();
            if (currentAppraisalSettingEmp != null && currentAppraisalSettingEmp.Any())
            {
                _context.AppraisalSettingEmployees.RemoveRange(currentAppraisalSettingEmp);
            }
            // The new rows are added as given; nothing here sets or checks their
            // AppraisalSettingCode against appraisalSettingCode.
            Add(entities);
        }

        public IQueryable<AppraisalSettingEmployee> GetAppSettingEmpByAppraisalSettingCode(int appraisalSettingCode)
        {
            // A deferred query with SubEvaluation included; the filter runs only when the caller
            // enumerates it.
            return _context.AppraisalSettingEmployees
                .Include(p=>p.SubEvaluation)
                .Where(x => x.AppraisalSettingCode == appraisalSettingCode).AsQueryable();
        }
        
        public List<AppraisalSettingEmployee> GetAppSettingEmpIsOutFilter(int appraisalSettingCode)
        {
            return _context.AppraisalSettingEmployees
                .Include(p=>p.SubEvaluation)
                .Where(x => x.IsOutFilter == true)
                .Where(x => x.AppraisalSettingCode == appraisalSettingCode).ToList();
        }
        
        /// <summary>
        /// Projects only EmployeeCode, returning the ids of employees saved with IsOutFilter set
        /// without loading whole rows.
        /// </summary>
        public List<int> GetListAppSettingEmpCodeSavedFromOutFilter(int appraisalSettingCode)
        {
            return _context.AppraisalSettingEmployees
                .Where(x => x.AppraisalSettingCode == appraisalSettingCode)
                .Where(x => x.IsOutFilter == true)
                .Select(x => x.EmployeeCode)
                .ToList();
        }


        /// <summary>
        /// Leaves out rows whose SubjectToEvaluate is anything but 1; the two methods below apply
        /// the same three filters.
        /// </summary>
        public List<int> GetEmployeesCodeBySettingCodeAndSubEvaluation(int appraisalSettingCode, int subEvaluation)
        {
            return _context.AppraisalSettingEmployees
                .Where(x => x.AppraisalSettingCode == appraisalSettingCode)
                .Where(x => x.SubEvaluationCode == subEvaluation)
                .Where(x => x.SubjectToEvaluate == 1)
                .Select(x => x.EmployeeCode)
                .ToList();
        }

        public List<AppraisalSettingEmployee> GetEmployeesBySettingCodeAndSubEvaluation(int appraisalSettingCode, int subEvaluation)
        {
            return _context.AppraisalSettingEmployees
                .Where(x => x.AppraisalSettingCode == appraisalSettingCode)
                .Where(x => x.SubEvaluationCode == subEvaluation)
                .Where(x => x.SubjectToEvaluate == 1)
                .ToList();
        }

        public bool CheckAppraisalSettingSubHaveEmployees(int appraisalSettingCode, int subEvaluation)
        {
            // Any becomes an existence check in the database, so no rows are loaded.
            return _context.AppraisalSettingEmployees
                .Where(x => x.AppraisalSettingCode == appraisalSettingCode)
                .Where(x => x.SubEvaluationCode == subEvaluation)
                .Where(x => x.SubjectToEvaluate == 1)
                .Any();
        }

        #endregion
    }
}
