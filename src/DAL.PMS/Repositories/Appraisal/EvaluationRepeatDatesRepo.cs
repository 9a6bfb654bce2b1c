/*
 * Reads and stages changes to EvaluationRepeatDates rows through a PMSContext given by the caller.
 * Lookups use EvaluationRepeatDateCode, GetAll loads the whole table, and Edit overwrites the
 * stored row with every scalar value of the caller's object; saving is left to the owner of the
 * context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationRepeatDatesRepo : IEvaluationRepeatDatesRepo<EvaluationRepeatDates>
    {
        private PMSContext _context { get; set; }

        public EvaluationRepeatDatesRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context given to the constructor; a second call returns early because the
        /// field is null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        public void Add(EvaluationRepeatDates entity)
        {
            _context.EvaluationRepeatDates.Add(entity);
        }

        public IEnumerable<EvaluationRepeatDates> GetAll()
        {
            // Materialised immediately, so the full table is read on every call.
            return _context.EvaluationRepeatDates.ToList();
        }

        public EvaluationRepeatDates GetById(int code)
        {
            // Null when no row has this code.
            return _context.EvaluationRepeatDates.FirstOrDefault(x => x.EvaluationRepeatDateCode == code);
        }

        public void Edit(EvaluationRepeatDates entity)
        {
            // Exactly one row must have this code; otherwise dbEntity is null and the next line
            // throws, or SingleOrDefault throws on duplicates.
            var dbEntity = _context.EvaluationRepeatDates.SingleOrDefault(c => c.EvaluationRepeatDateCode == entity.EvaluationRepeatDateCode);
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationRepeatDates entity)
        {
            _context.EvaluationRepeatDates.Remove(entity);
        }
    }
}
