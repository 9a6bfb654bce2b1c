/*
 * Repository for AppraisalElementPosition rows in the PMS EF Core context. Add, Edit and Remove
 * only stage changes on the context, which persist when SaveChanges is called on it. GetAll runs
 * its query immediately and returns every row as a list.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalElementPositionRepo : IAppraisalElementPositionRepo<AppraisalElementPosition>
    {
        private PMSContext _context;

        public AppraisalElementPositionRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the injected context, so a context shared with other repositories becomes
        /// unusable for them too; the null check makes repeated calls return early.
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

        public void Add(AppraisalElementPosition entity)
        {
            _context.AppraisalElementPositions.Add(entity);
        }

        public IEnumerable<AppraisalElementPosition> GetAll()
        {
           return _context.AppraisalElementPositions.ToList();
        }
        public AppraisalElementPosition GetById(int code)
        {
            return _context.AppraisalElementPositions.FirstOrDefault(x => x.AppraisalElementPositionCode == code);
        }
        public void Edit(AppraisalElementPosition entity)
        {
            // SingleOrDefault throws when two rows share the code and returns null when none does,
            // which makes the following Entry call fail.
            AppraisalElementPosition updatedEntity = _context.AppraisalElementPositions.SingleOrDefault(c => c.AppraisalElementPositionCode == entity.AppraisalElementPositionCode);
            // Copies the incoming scalar values onto the tracked row; only properties whose values
            // differ are marked modified.
            _context.Entry(updatedEntity).CurrentValues.SetValues(entity);
        }
        public void Remove(AppraisalElementPosition entity)
        {
            _context.AppraisalElementPositions.Remove(entity);
        }

       
    }
}
