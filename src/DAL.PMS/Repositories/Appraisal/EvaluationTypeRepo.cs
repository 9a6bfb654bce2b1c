/*
 * Reads and stages changes to EvaluationType rows through a PMSContext given by the caller. GetAll
 * materialises the whole table, and Edit keeps the stored creation fields while taking all other
 * values from the incoming object; saving is left to the owner of the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class EvaluationTypeRepo : IEvaluationTypeRepo<EvaluationType>
    {
        private PMSContext _context { get; set; }

        public EvaluationTypeRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context given to the constructor, so it is unusable afterwards for anyone
        /// sharing it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        public void Add(EvaluationType entity)
        {
            _context.EvaluationTypes.Add(entity);
        }

        public IEnumerable<EvaluationType> GetAll()
        {
            return _context.EvaluationTypes.ToList();
        }

        public EvaluationType GetById(int code)
        {
            // Null when no type has this code.
            return _context.EvaluationTypes.FirstOrDefault(x => x.EvaluationTypeCode == code);
        }

        public void Edit(EvaluationType entity)
        {
            // The code must exist exactly once, or dbEntity is null and reading its creation
            // fields below throws.
            var dbEntity = _context.EvaluationTypes.SingleOrDefault(c => c.EvaluationTypeCode == entity.EvaluationTypeCode);
            // These values are written onto the caller's object, which is changed in place, so
            // SetValues keeps the stored creation values.
            entity.CreationDate = dbEntity.CreationDate;
            entity.CreatedBy = dbEntity.CreatedBy;
            entity.CreationDateHijri = dbEntity.CreationDateHijri;
            _context.Entry(dbEntity).CurrentValues.SetValues(entity);
        }

        public void Remove(EvaluationType entity)
        {
            _context.EvaluationTypes.Remove(entity);
        }
    }
}
