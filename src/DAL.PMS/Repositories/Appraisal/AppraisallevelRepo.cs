/*
 * Repository for Appraisallevel rows in the PMS context; Add, Edit and Remove stage changes that
 * are written only when SaveChanges runs on the context, and GetAll returns a deferred query.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class AppraisallevelRepo : IAppraisallevelRepo<Appraisallevel>
    {
        private PMSContext _context;

        public AppraisallevelRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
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

        public void Add(Appraisallevel entity)
        {
            _context.Appraisallevels.Add(entity);
        }

        public IQueryable<Appraisallevel> GetAll()
        {
           return _context.Appraisallevels.AsQueryable();
        }
        public Appraisallevel GetById(int code)
        {
            // Null when no level has this code.
            return _context.Appraisallevels.FirstOrDefault(x => x.AppraisallevelCode == code);
        }
        public void Edit(Appraisallevel entity)
        {
            // Loads the tracked row; throws if the code is duplicated, and a missing row leaves
            // updatedEntity null so the next line throws.
            Appraisallevel updatedEntity = _context.Appraisallevels.SingleOrDefault(c => c.AppraisallevelCode == entity.AppraisallevelCode);
            // Carries the stored creator and creation date into the incoming entity, so the
            // SetValues call below keeps them unchanged.
            entity.CreationDate = updatedEntity.CreationDate;
            entity.CreatedBy = updatedEntity.CreatedBy;
            _context.Entry(updatedEntity).CurrentValues.SetValues(entity);
        }
        public void Remove(Appraisallevel entity)
        {
            _context.Appraisallevels.Remove(entity);
        }
    }
}
