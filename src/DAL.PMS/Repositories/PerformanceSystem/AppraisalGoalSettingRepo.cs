/*
 * Reads and stages changes to appraisal goal settings through one injected EF Core context, which
 * the repository disposes. Writes only add entities or mark them as changed. No method here calls
 * SaveChanges, so changes reach the database only when the context is saved elsewhere. Reads
 * differ in how much of the object graph they load: nothing, the details, or the details with
 * their lookups and the parent setting's evaluation. Two queries go through the detail table to
 * map a detail code back to its goal setting or evaluation.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppraisalGoalSettingRepo : IAppraisalGoalSettingRepo<AppraisalGoalSetting>
    {
        /// <summary>
        /// Set by the constructor and nulled by Dispose; every method assumes it is still set.
        /// </summary>
        private PMSContext _context;

        #region Constructors

        public AppraisalGoalSettingRepo(PMSContext context)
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
        /// Disposes the context passed to the constructor, so any other holder of that context
        /// loses it too; the null check makes a second Dispose return early.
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

        public void Add(AppraisalGoalSetting entity)
        {
            _context.AppraisalGoalSettings.Add(entity);
        }

        public void UpdateAppraisalGoalSettingAudit(int appraisalGoalSettingCode,int modifiedBy, DateTime modificationDate)
        {
            // SingleOrDefault throws if several rows share the code and returns null if none
            // match, in which case the Entry call below throws.
            var entity = _context.AppraisalGoalSettings.SingleOrDefault(c => c.AppraisalGoalSettingCode == appraisalGoalSettingCode);

            // Audit is not loaded by the query above, so it is loaded explicitly before its fields
            // are written.
            _context.Entry(entity).Reference(p => p.Audit).Load();
            
            entity.Audit.ModifiedBy = modifiedBy;
            entity.Audit.ModificationDate = modificationDate;
            
            _context.Entry(entity.Audit).CurrentValues.SetValues(entity.Audit);
        }
        
        public void UpdateAppraisalGoalSettingIsSent(int appraisalGoalSettingCode)
        {
            var entity = _context.AppraisalGoalSettings.SingleOrDefault(c => c.AppraisalGoalSettingCode == appraisalGoalSettingCode);

            entity.IsSent = true;
            // Marking the whole entity Modified makes the next save write every column, not only
            // IsSent.
            _context.Entry(entity).State = EntityState.Modified;
        }
        
        public IQueryable<AppraisalGoalSetting> GetAllQueryable()
        {
            return _context.AppraisalGoalSettings.AsQueryable();
        }
        
        public IQueryable<AppraisalGoalSetting> GetAllSearch()
        {
            // Returned unexecuted, so callers can add filters or paging that run in the database;
            // the context must still be alive when the query is enumerated.
            return _context.AppraisalGoalSettings
                .Include(p => p.AppraisalSetting).ThenInclude(p => p.Evaluation).AsQueryable();
        }

        public AppraisalGoalSetting GetById(int appraisalGoalSettingCode)
        {
            return _context.AppraisalGoalSettings
                .Include(p => p.AppraisalGoalSettingDetails)
                .FirstOrDefault(x => x.AppraisalGoalSettingCode == appraisalGoalSettingCode);
        }

        public AppraisalGoalSetting GetDetails(int appraisalGoalSettingCode)
        {
            return _context.AppraisalGoalSettings
                .Include(p => p.AppraisalSetting).ThenInclude(p => p.Evaluation)
                .Include(p => p.AppraisalGoalSettingDetails).ThenInclude(p => p.GoalType)
                .Include(p => p.AppraisalGoalSettingDetails).ThenInclude(p => p.MeasureTool)
                .Include(p => p.AppraisalGoalSettingDetails).ThenInclude(p => p.CompanyGoal)
                .FirstOrDefault(x => x.AppraisalGoalSettingCode == appraisalGoalSettingCode);
        }

        public AppraisalGoalSetting GetByIdWithoutRelation(int appraisalGoalSettingCode)
        {
            return _context.AppraisalGoalSettings.FirstOrDefault(x => x.AppraisalGoalSettingCode == appraisalGoalSettingCode);
        }

        public int GetAppraisalSettingGoalCodeByDetaileCode(int appraisalSettingGoalDetailCode)
        {
            // Because the query projects to an int, a detail code with no match yields 0 rather
            // than null.
            return _context.AppraisalGoalSettingDetails
                .Where(p => p.AppraisalGoalSettingDetailCode == appraisalSettingGoalDetailCode)
                .Select(p => p.AppraisalGoalSettingCode)
                .FirstOrDefault();
        }

        public bool CheckAppraisalSettingUsedInGoal(int appraisalSettingCode)
        {
            return _context.AppraisalGoalSettings.Any(p => p.AppraisalSettingCode == appraisalSettingCode);
        }

        public int GetAppSettingEvaluationCodeByGoalDetailCode(int appraisalSettingGoalDetailCode)
        {
            // Reads EvaluationCode from the detail row itself; like the query above, it returns 0
            // when no detail matches.
            return _context.AppraisalGoalSettingDetails
                .Where(p => p.AppraisalGoalSettingDetailCode == appraisalSettingGoalDetailCode)
                .Select(p => p.EvaluationCode)
                .FirstOrDefault();
        }

        #endregion
    }
}
