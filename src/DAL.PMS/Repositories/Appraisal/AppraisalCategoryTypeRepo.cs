/*
 * Reads and stages changes to appraisal category types on an Entity Framework PMSContext given by
 * the caller. Writes stay pending in the context until the caller saves it.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisalCategoryTypeRepo : IAppraisalCategoryTypeRepo<AppraisalCategoryType>
    {
        private PMSContext _context;
        public AppraisalCategoryTypeRepo(PMSContext context)
        {
            _context = context;
        }
        /// <summary>
        /// Also disposes the injected context, which ends its use for any other holder.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }
        public void Add(AppraisalCategoryType entity)
        {
            _context.AppraisalCategoryTypes.Add(entity);
        }

        public IEnumerable<AppraisalCategoryType> GetAll()
        {
            // ToList runs the query at once and loads every row into memory.
            return _context.AppraisalCategoryTypes.ToList();
        }

        public AppraisalCategoryType GetById(int code)
        {
            // Returns null when no row has the code.
            return _context.AppraisalCategoryTypes.FirstOrDefault(x => x.AppraisalCategoryTypeCode == code);
        }

        public void Edit(AppraisalCategoryType entity)
        {
            // Edit needs an existing row, because with no match entityDetails is null. SetValues
            // then overwrites the tracked row's same-named properties with the argument's values.
            var entityDetails = _context.AppraisalCategoryTypes.SingleOrDefault(c => c.AppraisalCategoryTypeCode == entity.AppraisalCategoryTypeCode);
            var entry = _context.Entry(entityDetails);

            entry.CurrentValues.SetValues(entity);
        }
        public void Remove(AppraisalCategoryType entity)
        {
            _context.AppraisalCategoryTypes.Remove(entity);
        }
    }
}
