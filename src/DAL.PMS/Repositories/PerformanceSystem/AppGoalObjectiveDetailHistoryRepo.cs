/*
 * Stages goal-objective detail history entities on the injected PMSContext without saving them;
 * the caller persists them through the context, and Dispose releases that context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using System.Collections.Generic;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class AppGoalObjectiveDetailHistoryRepo : IAppGoalObjectiveDetailHistoryRepo<AppraisalGoalObjectiveDetailHistory>
    {
        private PMSContext _context;
        public AppGoalObjectiveDetailHistoryRepo(PMSContext context)
        {
            _context = context;
        }

        #region "Dispose"
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// A second Dispose finds _context null and returns.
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
        #endregion

        /// <summary>
        /// Only stages the entity in the context; nothing is written until the context's changes
        /// are saved elsewhere.
        /// </summary>
        public void Add(AppraisalGoalObjectiveDetailHistory entity)
        {
            _context.AppraisalGoalObjectiveDetailHistories.Add(entity);
        }

        public void AddRange(List<AppraisalGoalObjectiveDetailHistory> entities)
        {
            _context.AppraisalGoalObjectiveDetailHistories.AddRange(entities);
        }
    }
}
