/*
 * Provides staged add, query, lookup, edit and remove operations for department appraisal element
 * detail rows on a shared PMSContext. Edit finds the stored row by its code and overwrites all of
 * its scalar values from the caller's object, so the caller must send every field, not just the
 * changed ones.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.IRepositories.Appraisal;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.Repositories.Appraisal
{
    public class DepartmentAppraisalElementDetailRepo : IDepartmentAppraisalElementDetailRepo<DepartmentAppraisalElementDetail>
    {
        PMSContext _context;
        public DepartmentAppraisalElementDetailRepo(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does nothing unless disposing is true and the context is still set, so repeated disposal
        /// has no further effect.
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
        public void Add(DepartmentAppraisalElementDetail entity)
        {
            _context.DepartmentAppraisalElementDetails.Add(entity);
        }

        public IQueryable<DepartmentAppraisalElementDetail> GetAll()
        {
            return _context.DepartmentAppraisalElementDetails.AsQueryable();
        }

        public DepartmentAppraisalElementDetail GetById(int code)
        {
            // FirstOrDefault returns null for an unknown code, whereas Edit's SingleOrDefault also
            // throws when the code matches more than one row.
            return _context.DepartmentAppraisalElementDetails.FirstOrDefault(x => x.DepartmentAppraisalElementDetailCode == code);
        }

        public void Edit(DepartmentAppraisalElementDetail entity)
        {
            DepartmentAppraisalElementDetail p = _context.DepartmentAppraisalElementDetails.SingleOrDefault(c => c.DepartmentAppraisalElementDetailCode == entity.DepartmentAppraisalElementDetailCode);
            _context.Entry(p).CurrentValues.SetValues(entity);

        }

        public void Remove(DepartmentAppraisalElementDetail entity)
        {
            _context.DepartmentAppraisalElementDetails.Remove(entity);
        }

       
    }
}
