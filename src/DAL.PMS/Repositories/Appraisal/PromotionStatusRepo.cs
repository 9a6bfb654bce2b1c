/*
 * Repository over the PromotionStatus set of PMSContext. Add, Edit and Remove only stage changes
 * in the context, so nothing reaches the database until the caller saves the context. GetAll
 * returns an unexecuted query that callers can filter further. Disposing the repository disposes
 * the context passed to its constructor.
 */
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.ApplicationContext;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class PromotionStatusRepo : IPromotionStatusRepo<PromotionStatus>
    {
        private PMSContext _context;

        public PromotionStatusRepo(PMSContext context)
        {
            _context = context;
        }

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context at most once. After the first call _context is null, so later calls
        /// return early.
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

        public void Add(PromotionStatus entity)
        {
            _context.PromotionStatus.Add(entity);
        }        

        public IQueryable<PromotionStatus> GetAll()
        {
            return _context.PromotionStatus.AsQueryable();
        }

        /// <summary>
        /// Returns null when no row has the code.
        /// </summary>
        public PromotionStatus GetById(int code)
        {
            return _context.PromotionStatus.FirstOrDefault(x => x.PromotionStatusCode == code);
        }

        /// <summary>
        /// Loads the stored row by key and copies its CreationDate and CreatedBy onto the incoming
        /// entity, so those values survive the update. It then copies every incoming value onto the
        /// tracked row. If no row matches, p is null and reading p.CreationDate throws.
        /// </summary>
        public void Edit(PromotionStatus entity)
        {
            var p = _context.PromotionStatus.SingleOrDefault(c => c.PromotionStatusCode == entity.PromotionStatusCode);
            entity.CreationDate = p.CreationDate;
            entity.CreatedBy = p.CreatedBy;
            _context.Entry(p).CurrentValues.SetValues(entity);
        }

        public void Remove(PromotionStatus entity)
        {
            _context.PromotionStatus.Remove(entity);
        }
    }
}
