/*
 * Reads and stages changes to EvaluationTypeAllowedEvaluate rows through a PMSContext given by the
 * caller, using the context's EvaluationTypeAllowedEvaluate set. GetAll loads the whole table, and
 * Edit copies every scalar value from the caller's object onto the stored row without preserving
 * any field; saving is left to the owner of the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationTypeAllowedEvaluateRepo : IEvaluationTypeAllowedEvaluateRepo<EvaluationTypeAllowedEvaluate>
    {
        private PMSContext _context { get; set; }

        public EvaluationTypeAllowedEvaluateRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing the repository disposes the context it received, so any other user of that
        /// instance loses it too.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        public void Add(EvaluationTypeAllowedEvaluate entity)
        {
            _context.EvaluationTypeAllowedEvaluate.Add(entity);
        }

        public IEnumerable<EvaluationTypeAllowedEvaluate> GetAll()
        {
            // Reads every row into memory at once.
            return _context.EvaluationTypeAllowedEvaluate.ToList();
        }

        public EvaluationTypeAllowedEvaluate GetById(int code)
        {
            // Returns null when no row has this code.
            return _context.EvaluationTypeAllowedEvaluate.FirstOrDefault(x => x.EvaluationTypeAllowedEvaluateCode == code);
        }

        public void Edit(EvaluationTypeAllowedEvaluate entity)
        {
            // The code must match exactly one row: no match leaves dbEntity null and the Entry
            // call throws, and duplicates throw here.
            var dbEntity = _context.EvaluationTypeAllowedEvaluate.SingleOrDefault(c => c.EvaluationTypeAllowedEvaluateCode == entity.EvaluationTypeAllowedEvaluateCode);
            // SetValues copies matching scalar properties, key included, from the caller's object
            // onto the tracked row.
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationTypeAllowedEvaluate entity)
        {
            _context.EvaluationTypeAllowedEvaluate.Remove(entity);
        }
    }
}
