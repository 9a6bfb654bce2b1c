/*
 * Manages department evaluations together with their category rows on a shared PMSContext. Add
 * stages the categories and the evaluation together. Edit replaces the whole category set but
 * updates only the three modification fields on the evaluation itself.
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
    public class DepartmentEvaluationRepo : IDepartmentEvaluationRepo<DepartmentEvaluation>
    {
        PMSContext _context;
        public DepartmentEvaluationRepo(PMSContext context)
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

        public void Add(DepartmentEvaluation entity)
        {
            _context.DepartmentEvaluationCategories.AddRange(entity.DepartmentEvaluationCategories);
            _context.DepartmentEvaluations.Add(entity);
        }

        public IQueryable<DepartmentEvaluation> GetAll()
        {
            return _context.DepartmentEvaluations.AsQueryable();
        }

        public DepartmentEvaluation GetById(int code)
        {
            return _context.DepartmentEvaluations.FirstOrDefault(x => x.DepartmentEvaluationCode == code);
        }

        public void Edit(DepartmentEvaluation entity)
        {
            DepartmentEvaluation p = _context.DepartmentEvaluations.SingleOrDefault(c => c.DepartmentEvaluationCode == entity.DepartmentEvaluationCode);

            // Drops the stored categories and adds the incoming ones, so the evaluation ends with
            // exactly the caller's categories.
            _context.DepartmentEvaluationCategories.RemoveRange(p.DepartmentEvaluationCategories);
            _context.DepartmentEvaluationCategories.AddRange(entity.DepartmentEvaluationCategories);

            // Only these three values are taken from the incoming evaluation; its other fields are
            // not copied and stay as stored.
            p.ModifiedBy = entity.ModifiedBy;
            p.ModificationDate = entity.ModificationDate;
            p.ModificationDateHijri = entity.ModificationDateHijri;


            _context.DepartmentEvaluations.Attach(p);
            // Marking just these three properties modified limits the evaluation's own update to
            // its modification fields.
            _context.Entry(p).Property(x => x.ModifiedBy).IsModified = true;
            _context.Entry(p).Property(x => x.ModificationDate).IsModified = true;
            _context.Entry(p).Property(x => x.ModificationDateHijri).IsModified = true;

        }

        public void Remove(DepartmentEvaluation entity)
        {
            // Removes only the evaluation itself; unlike Add and Edit, no category rows are staged
            // for removal here.
            _context.DepartmentEvaluations.Remove(entity);
        }
    }
}
