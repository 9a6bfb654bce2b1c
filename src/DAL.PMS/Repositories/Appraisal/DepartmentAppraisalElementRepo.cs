/*
 * Stores department appraisal elements on a shared PMSContext. AssignAppraisalElementsToDepartment
 * acts as an insert-or-replace keyed on department, section, position, evaluation type, evaluation
 * period and appraisal category. A match keeps its code and creation fields but has its details
 * replaced and its other values overwritten, while no match adds the caller's element as new. All
 * changes stay staged until the context is saved.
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
    public class DepartmentAppraisalElementRepo : IDepartmentAppraisalElementRepo<DepartmentAppraisalElement>
    {
        PMSContext _context;
        public DepartmentAppraisalElementRepo(PMSContext context)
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
        public void Add(DepartmentAppraisalElement entity)
        {
            _context.DepartmentAppraisalElements.Add(entity);
        }

        public IQueryable<DepartmentAppraisalElement> GetAll()
        {
            return _context.DepartmentAppraisalElements.AsQueryable();
        }

        public DepartmentAppraisalElement GetById(int code)
        {
            return _context.DepartmentAppraisalElements.FirstOrDefault(x => x.DepartmentAppraisalElementCode == code);
        }

        public void Edit(DepartmentAppraisalElement entity)
        {
            DepartmentAppraisalElement p = _context.DepartmentAppraisalElements.SingleOrDefault(c => c.DepartmentAppraisalElementCode == entity.DepartmentAppraisalElementCode);

            // Copies the stored creation fields onto the incoming object so SetValues below leaves
            // them as stored.
            entity.CreationDate = p.CreationDate;
            entity.CreatedBy = p.CreatedBy;
            entity.CreationDateHijri = p.CreationDateHijri;

            _context.Entry(p).CurrentValues.SetValues(entity);
        }

        public void Remove(DepartmentAppraisalElement entity)
        {
            _context.DepartmentAppraisalElements.Remove(entity);
        }

        public void AssignAppraisalElementsToDepartment(DepartmentAppraisalElement deptAppraisalElement)
        {
            // The chained Where calls combine into one condition requiring all six fields to equal
            // the incoming element's, and the first such row, if any, is taken.
            DepartmentAppraisalElement existingElement = _context.DepartmentAppraisalElements
                                            .Where(p => p.DepartmentCode == deptAppraisalElement.DepartmentCode).Where(p => p.SectionCode == deptAppraisalElement.SectionCode)
                                            .Where(p => p.PositionCode == deptAppraisalElement.PositionCode).Where(p => p.EvaluationTypeCode == deptAppraisalElement.EvaluationTypeCode)
                                            .Where(p => p.EvaluationPeriodCode == deptAppraisalElement.EvaluationPeriodCode).Where(p => p.AppraisalCategoryCode == deptAppraisalElement.AppraisalCategoryCode)
                                            .FirstOrDefault();

            if (existingElement == null)
            {

                // A new element starts with no modification data, whatever the caller put in these
                // three fields.
                deptAppraisalElement.ModifiedBy = null;
                deptAppraisalElement.ModificationDate = null;
                deptAppraisalElement.ModificationDateHijri = null;
                _context.DepartmentAppraisalElements.Add(deptAppraisalElement);

            }
            else
            {
                // Reuses the stored key, so the caller's code is ignored and SetValues below keeps
                // the tracked row's key.
                deptAppraisalElement.DepartmentAppraisalElementCode = existingElement.DepartmentAppraisalElementCode;
                deptAppraisalElement.CreatedBy = existingElement.CreatedBy;
                deptAppraisalElement.CreationDate = existingElement.CreationDate;
                deptAppraisalElement.CreationDateHijri = existingElement.CreationDateHijri;

                // Deletes every detail reached through the stored element so the incoming details
                // replace them rather than sitting alongside them.
                _context.DepartmentAppraisalElementDetails.RemoveRange(existingElement.DepartmentAppraisalElementDetails);
                // Points each incoming detail at the stored element: if the match has code 7,
                // every detail's DepartmentAppraisalElementCode becomes 7 before the details are
                // added. ToList only supplies ForEach, and the detail objects themselves are the
                // ones changed.
                deptAppraisalElement.DepartmentAppraisalElementDetails.ToList().ForEach(p => p.DepartmentAppraisalElementCode = existingElement.DepartmentAppraisalElementCode);
                _context.DepartmentAppraisalElementDetails.AddRange(deptAppraisalElement.DepartmentAppraisalElementDetails);

                _context.Entry(existingElement).CurrentValues.SetValues(deptAppraisalElement);
            }
        }
    }
}
