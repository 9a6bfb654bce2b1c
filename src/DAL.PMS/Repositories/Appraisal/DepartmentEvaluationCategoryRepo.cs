/*
 * Handles department evaluation category rows on a shared PMSContext with staged add, edit and
 * remove, plus lookups. Unlike the other repositories, GetAll here runs the query at once and
 * returns a loaded list.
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
    public class DepartmentEvaluationCategoryRepo : IDepartmentEvaluationCategoryRepo<DepartmentEvaluationCategory>
    {
        PMSContext _context;
        public DepartmentEvaluationCategoryRepo(PMSContext context)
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

        public void Add(DepartmentEvaluationCategory entity)
        {
            _context.DepartmentEvaluationCategories.Add(entity);
        }

        public IEnumerable<DepartmentEvaluationCategory> GetAll()
        {
            // ToList loads every row into memory immediately, so callers can't add database-side
            // filters, and the list stays usable after the context is disposed.
            return _context.DepartmentEvaluationCategories.ToList();
        }

        public DepartmentEvaluationCategory GetById(int code)
        {
            return _context.DepartmentEvaluationCategories.FirstOrDefault(x => x.DepartmentEvaluationCategoryCode == code);
        }

        public void Edit(DepartmentEvaluationCategory entity)
        {
            DepartmentEvaluationCategory p = _context.DepartmentEvaluationCategories.SingleOrDefault(c => c.DepartmentEvaluationCategoryCode == entity.DepartmentEvaluationCategoryCode);

            // Overwrites every scalar value of the stored category with the incoming one's; if no
            // row has the code, p is null and Entry throws.
            _context.Entry(p).CurrentValues.SetValues(entity);

        }

        public void Remove(DepartmentEvaluationCategory entity)
        {
            _context.DepartmentEvaluationCategories.Remove(entity);
        }
    }
}
