/*
 * Reads and stages changes to EvaluationPeriod rows through a PMSContext given by the caller.
 * GetAll materialises the whole table, and Edit copies every scalar value from the caller's object
 * onto the stored row; saving is left to the owner of the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationPeriodRepo : IEvaluationPeriodRepo<EvaluationPeriod>
    {
        private PMSContext _context { get; set; }

        public EvaluationPeriodRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing here also disposes the context passed in, so it must not be used afterwards by
        /// anyone sharing it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        public void Add(EvaluationPeriod entity)
        {
            _context.EvaluationPeriods.Add(entity);
        }

        public IEnumerable<EvaluationPeriod> GetAll()
        {
            return _context.EvaluationPeriods.ToList();
        }

        public EvaluationPeriod GetById(int code)
        {
            // Returns null when no period has this code.
            return _context.EvaluationPeriods.FirstOrDefault(x => x.EvaluationPeriodCode == code);
        }

        public void Edit(EvaluationPeriod entity)
        {
            // The code must match exactly one stored row; with no match the Entry call below
            // receives null and throws.
            var dbEntity = _context.EvaluationPeriods.SingleOrDefault(c => c.EvaluationPeriodCode == entity.EvaluationPeriodCode);
            // No fields are preserved, so creation values in the caller's object overwrite the
            // stored ones.
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationPeriod entity)
        {
            _context.EvaluationPeriods.Remove(entity);
        }
    }
}
