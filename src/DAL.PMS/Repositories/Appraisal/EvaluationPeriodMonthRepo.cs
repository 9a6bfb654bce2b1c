/*
 * Reads and stages changes to EvaluationPeriodMonth rows through a PMSContext given by the caller.
 * GetAll materialises the whole table, and Edit overwrites every scalar value of the stored row
 * with the caller's object; saving is left to the owner of the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationPeriodMonthRepo : IEvaluationPeriodMonthRepo<EvaluationPeriodMonth>
    {
        private PMSContext _context { get; set; }

        public EvaluationPeriodMonthRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context given to the constructor, so it is closed for every other user of
        /// that instance.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        public void Add(EvaluationPeriodMonth entity)
        {
            _context.EvaluationPeriodMonths.Add(entity);
        }

        public IEnumerable<EvaluationPeriodMonth> GetAll()
        {
            // Loads every row into a list immediately, so later filtering happens in memory.
            return _context.EvaluationPeriodMonths.ToList();
        }

        public EvaluationPeriodMonth GetById(int code)
        {
            return _context.EvaluationPeriodMonths.FirstOrDefault(x => x.EvaluationPeriodMonthCode == code);
        }

        public void Edit(EvaluationPeriodMonth entity)
        {
            // Needs exactly one row with this code: none leaves dbEntity null and the next line
            // throws, and more than one throws here.
            var dbEntity = _context.EvaluationPeriodMonths.SingleOrDefault(c => c.EvaluationPeriodMonthCode == entity.EvaluationPeriodMonthCode);
            // Copies all matching scalar properties, key and creation fields included, from the
            // caller's object onto the tracked row.
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationPeriodMonth entity)
        {
            _context.EvaluationPeriodMonths.Remove(entity);
        }
    }
}
