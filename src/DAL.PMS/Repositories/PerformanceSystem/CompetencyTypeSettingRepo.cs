/*
 * Stages add, edit, read and delete work for competency type settings and their details on the
 * injected PMSContext. GetById loads the details that Remove then deletes along with the type
 * setting, while RemoveRange stages only the type settings. Nothing here saves, and disposing the
 * repository disposes the context.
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
    public class CompetencyTypeSettingRepo : ICompetencyTypeSettingRepo<CompetencyTypeSetting>, IDisposable
    {
        private PMSContext _context;
        /// <summary>
        /// CompetencyTypeSetting
        /// </summary>
        public CompetencyTypeSettingRepo(PMSContext context)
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
        public void AddRange(List<CompetencyTypeSetting> entities)
        {
            _context.AppraisalCompetencyTypeSettings.AddRange(entities);
        }

        /// <summary>
        /// delete range
        /// </summary>
        public void RemoveRange(List<CompetencyTypeSetting> entities)
        {
            // Unlike Remove, this does not stage the type settings' details.
            _context.AppraisalCompetencyTypeSettings.RemoveRange(entities);
        }
        /// <summary>
        /// edit record and create modify
        /// </summary>
        public void Edit(CompetencyTypeSetting entity)
        {
            // Expects exactly one stored type setting with this code; several matches throw and
            // none leaves the lookup null.
            var assignToUpdate = _context.AppraisalCompetencyTypeSettings.SingleOrDefault(c => c.CompetencyTypeSettingCode == entity.CompetencyTypeSettingCode);

            _context.Entry(assignToUpdate).Reference(p => p.Audit).Load();
            // Carries the stored creation fields onto the incoming entity so the copy below does
            // not overwrite them.
            entity.Audit.CreationDate = assignToUpdate.Audit.CreationDate;
            entity.Audit.CreatedBy = assignToUpdate.Audit.CreatedBy;

            _context.Entry(assignToUpdate).CurrentValues.SetValues(entity);
            // The Audit row is updated by its own call, since SetValues copies only scalar
            // properties.
            _context.Entry(assignToUpdate.Audit).CurrentValues.SetValues(entity.Audit);
        }

        public IQueryable<CompetencyTypeSetting> GetAllQueryable()
        {
            return _context.AppraisalCompetencyTypeSettings.AsQueryable();
        }

        public CompetencyTypeSetting GetById(int id)
        {
            // Includes the details so a type setting handed on to Remove carries them.
            return _context.AppraisalCompetencyTypeSettings
                .Include(p => p.CompetencyTypeSettingDetails)
                .Where(x => x.CompetencyTypeSettingCode == id)
                .FirstOrDefault();
        }
        /// <summary>
        /// delete record
        /// </summary>
        public void Remove(CompetencyTypeSetting entity)
        {
            // Only details already loaded are removed, staged before their parent; a null or empty
            // collection goes straight to removing the type setting.
            if (entity.CompetencyTypeSettingDetails != null && entity.CompetencyTypeSettingDetails.Any())
            {
                _context.AppraisalCompetencyTypeSettingDetails.RemoveRange(entity.CompetencyTypeSettingDetails);
            }
            _context.AppraisalCompetencyTypeSettings.Remove(entity);
        }
    }
}
