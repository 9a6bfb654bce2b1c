/*
 * Loads and updates goal objectives, the parent rows of objective details, through the PMSContext.
 * The update methods fetch the row by AppraisalGoalObjectiveCode and change tracked values: sent
 * flag and manager, approval, forward fields, audit. These writes reach the database only when the
 * context is saved, which no method here does. GetById and GetDetails build the same query with
 * the goal setting detail and objective details included, while GetByIdWithoutRelation loads the
 * row alone.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppraisalGoalObjectiveRepo : IAppraisalGoalObjectiveRepo<AppraisalGoalObjective>
    {
        #region Fields
        private PMSContext _context;
        #endregion

        #region Constructors

        public AppraisalGoalObjectiveRepo(PMSContext context)
        {
            this._context = context;
        }
        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The context is disposed with the repository, and the field is cleared so a second
        /// Dispose stops at the null check.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;

            if (_context == null) return;

            _context.Dispose();
            _context = null;
        }
        #endregion
        public void Add(AppraisalGoalObjective entity)
        {
            _context.AppraisalGoalObjectives.Add(entity);
        }

        public void UpdateAppraisalGoalObjectiveAudit(int appraisalGoalObjectiveCode, int modifiedBy,
           DateTime modificationDate)
        {
            var entity = _context.AppraisalGoalObjectives.SingleOrDefault(c => c.AppraisalGoalObjectiveCode == appraisalGoalObjectiveCode);
            // The query above has no Include, so the Audit reference is loaded through the entry
            // before its fields are written.
            _context.Entry(entity).Reference(p => p.Audit).Load();
            entity.Audit.ModifiedBy = modifiedBy;
            entity.Audit.ModificationDate = modificationDate;
            _context.Entry(entity.Audit).CurrentValues.SetValues(entity.Audit);
        }
        public IQueryable<AppraisalGoalObjective> GetAllQueryable()
        {
            return _context.AppraisalGoalObjectives.AsQueryable();
        }

        public AppraisalGoalObjective GetById(int appraisalGoalObjectiveCode)
        {
            // Returns null when no objective has this code; the two Include calls load the related
            // setting detail and the objective detail collection with the row.
            return _context.AppraisalGoalObjectives
                .Include(p => p.AppraisalGoalSettingDetail)
                .Include(p => p.AppraisalGoalObjectiveDetails)
               .Where(x => x.AppraisalGoalObjectiveCode == appraisalGoalObjectiveCode)
               .FirstOrDefault();
        }

        public AppraisalGoalObjective GetDetails(int appraisalGoalObjectiveCode)
        {
            return _context.AppraisalGoalObjectives
                .Include(p => p.AppraisalGoalSettingDetail)
                .Include(p => p.AppraisalGoalObjectiveDetails)
                .Where(x => x.AppraisalGoalObjectiveCode == appraisalGoalObjectiveCode).FirstOrDefault();
        }

        public AppraisalGoalObjective GetByIdWithoutRelation(int appraisalGoalObjectiveCode)
        {
            return _context.AppraisalGoalObjectives
               .Where(x => x.AppraisalGoalObjectiveCode == appraisalGoalObjectiveCode)
               .FirstOrDefault();
        }

        public void UpdateAppraisalGoalObjectiveIsSent(int appraisalGoalObjectiveCode, int responsibleKPIUserId)
        {
            // Marks the objective as sent and records the responsible KPI user in MangerUserCode;
            // SingleOrDefault throws if the code matches more than one row.
            var entity = _context.AppraisalGoalObjectives.SingleOrDefault(c => c.AppraisalGoalObjectiveCode == appraisalGoalObjectiveCode);
            entity.IsSent = true;
            entity.MangerUserCode = responsibleKPIUserId;
            _context.Entry(entity).State = EntityState.Modified;
        }

        public int GetAppraisalGoalObjectiveCodeByDetaileCode(int appraisalGoalObjectiveDetailCode)
        {
            // Looks up the parent objective code of one detail; an unknown detail code gives 0,
            // the int default of FirstOrDefault.
            return _context.AppraisalGoalObjectiveDetails
                .Where(p => p.AppraisalGoalObjectiveDetailCode == appraisalGoalObjectiveDetailCode)
                .Select(p => p.AppraisalGoalObjectiveCode).FirstOrDefault();
        }

        public void UpdateAppraisalGoalObjectiveMangerUserApproved(int appraisalGoalObjectiveCode, byte mangerUserApproved, DateTime approvedDate)
        {
            var entity = _context.AppraisalGoalObjectives.SingleOrDefault(c => c.AppraisalGoalObjectiveCode == appraisalGoalObjectiveCode);
            entity.MangerUserApproved = mangerUserApproved;
            entity.ApprovedDate = approvedDate;
            _context.Entry(entity).State = EntityState.Modified;
        }

        public void UpdateAppraisalGoalObjectiveNotSent(int appraisalGoalObjectiveCode)
        {
            var entity = _context.AppraisalGoalObjectives.SingleOrDefault(c => c.AppraisalGoalObjectiveCode == appraisalGoalObjectiveCode);
            entity.IsSent = false;
            _context.Entry(entity).State = EntityState.Modified;
        }

        public void UpdateForwardStatus(AppraisalGoalObjective entity)
        {
            // Finds the tracked row by the passed entity's key, and SetValues copies its scalar
            // values onto that row, so EF marks only properties whose values differ as modified;
            // navigations of the passed entity are not copied.
            var recordLine = _context.AppraisalGoalObjectives.SingleOrDefault(c => c.AppraisalGoalObjectiveCode == entity.AppraisalGoalObjectiveCode);
            _context.Entry(recordLine).CurrentValues.SetValues(entity);
        }

        public int? GetForwardUserId(int appraisalGoalObjectiveCode)
        {
            // Returns null both when no objective has this code and when it has no forward user,
            // so the result alone does not tell the two apart.
            return _context.AppraisalGoalObjectives.Where(c => c.AppraisalGoalObjectiveCode == appraisalGoalObjectiveCode)
                .Select(p => p.ForwardToUserId).FirstOrDefault();
        }
    }
}
