/*
 * Stages add, edit, read and delete work for competency type-setting details on the injected
 * PMSContext, and finds which appraisal setting detail a given detail belongs to. Changes are only
 * tracked; nothing here saves them, and disposing the repository disposes the context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class CompetencyTypeSettingDetailRepo : ICompetencyTypeSettingDetailRepo<CompetencyTypeSettingDetail>, IDisposable
    {
        private PMSContext _context;
        /// <summary>
        /// CompetencyTypeSettingDetail
        /// </summary>
        public CompetencyTypeSettingDetailRepo(PMSContext context)
        {
            this._context = context;
        }
        /// <summary>
        /// Dispose parameter values
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose declaration
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_context != null)
                {
                    _context.Dispose();
                    _context = null;
                }
            }
        }

        /// <summary>
        /// adds multiple records
        /// </summary>
        public void AddRange(List<CompetencyTypeSettingDetail> entities)
        {
            _context.AppraisalCompetencyTypeSettingDetails.AddRange(entities);
        }
        /// <summary>
        /// edit record and create modify
        /// </summary>
        public void Edit(CompetencyTypeSettingDetail entity)
        {
            // Expects exactly one stored detail with this code: several matches throw and none
            // leaves the lookup null.
            var assignToUpdate = _context.AppraisalCompetencyTypeSettingDetails.SingleOrDefault(c => c.CompetencyTypeSettingDetailCode == entity.CompetencyTypeSettingDetailCode);

            _context.Entry(assignToUpdate).Reference(p => p.Audit).Load();
            // Keeps the stored creator and creation date by writing them onto the incoming entity
            // before its values are copied over the tracked one.
            entity.Audit.CreationDate = assignToUpdate.Audit.CreationDate;
            entity.Audit.CreatedBy = assignToUpdate.Audit.CreatedBy;

            _context.Entry(assignToUpdate).CurrentValues.SetValues(entity);
            // Audit is copied separately because SetValues copies only scalar properties.
            _context.Entry(assignToUpdate.Audit).CurrentValues.SetValues(entity.Audit);
        }

        public IQueryable<CompetencyTypeSettingDetail> GetAllQueryable()
        {
            return _context.AppraisalCompetencyTypeSettingDetails.AsQueryable();
        }

        public CompetencyTypeSettingDetail GetById(int id)
        {
            // Loads the detail alone, with no related rows included.
            return _context.AppraisalCompetencyTypeSettingDetails.Where(x => x.CompetencyTypeSettingDetailCode == id).FirstOrDefault();
        }
        /// <summary>
        /// delete record
        /// </summary>
        public void Remove(CompetencyTypeSettingDetail entity)
        {
            _context.AppraisalCompetencyTypeSettingDetails.Remove(entity);
        }

        public int GetAppraisalSettingDetailCode(int competencyTypeSettingDetailCode)
        {
            // The path detail, type setting, competency setting is translated into a query join,
            // so no entities are loaded. With no matching detail the result is 0, the int default,
            // and more than one match throws.
            return _context.AppraisalCompetencyTypeSettingDetails.Where(p => p.CompetencyTypeSettingDetailCode == competencyTypeSettingDetailCode)
                .Select(p => p.CompetencyTypeSetting.CompetencySetting.AppraisalSettingDetailCode)
                .SingleOrDefault();
        }
    }
}
