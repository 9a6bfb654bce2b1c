/*
 * Stages create, update, read and delete work for competency settings and their type settings,
 * type-setting details and attendance settings on the injected PMSContext. GetById loads every
 * child that Remove deletes, so a setting meant for deletion should come from there. Nothing here
 * calls SaveChanges, so changes are only tracked until the caller saves, and disposing the
 * repository disposes the context it was given.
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
    public class CompetencySettingRepo : ICompetencySettingRepo<CompetencySetting>, IDisposable
    {
        /// <summary>
        /// Shared by every method and set to null on Dispose, so any call after disposal fails.
        /// </summary>
        private PMSContext _context;
        /// <summary>
        /// CompetencySetting
        /// </summary>
        public CompetencySettingRepo(PMSContext context)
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
        public void AddRange(List<CompetencySetting> entities)
        {
            _context.AppraisalCompetencySettings.AddRange(entities);
        }

        /// <summary>
        /// edit record and create modify
        /// </summary>
        public void Edit(CompetencySetting entity)
        {
            // SingleOrDefault throws if several rows share the code and yields null if none does,
            // so Edit expects exactly one stored setting with this code.
            var assignToUpdate = _context.AppraisalCompetencySettings.SingleOrDefault(c => c.CompetencySettingCode == entity.CompetencySettingCode);

            // Audit is loaded explicitly because the lookup above does not include it.
            _context.Entry(assignToUpdate).Reference(p => p.Audit).Load();
            // The stored creator and creation date are copied onto the caller's entity, whose
            // Audit must not be null, so the SetValues calls below keep them instead of
            // overwriting them.
            entity.Audit.CreationDate = assignToUpdate.Audit.CreationDate;
            entity.Audit.CreatedBy = assignToUpdate.Audit.CreatedBy;

            _context.Entry(assignToUpdate).CurrentValues.SetValues(entity);
            // SetValues copies only scalar properties, so the Audit row needs its own call.
            _context.Entry(assignToUpdate.Audit).CurrentValues.SetValues(entity.Audit);
        }

        public IQueryable<CompetencySetting> GetAllQueryable()
        {
            return _context.AppraisalCompetencySettings.AsQueryable();
        }

        public IQueryable<CompetencySetting> GetAllSearch()
        {
            return _context.AppraisalCompetencySettings.Include(p => p.CompetencyTypeSettings).AsQueryable();
        }

        public CompetencySetting GetById(int id)
        {
            return _context.AppraisalCompetencySettings
                .Include(p=>p.CompetencySettingAttendances)
                .Include(p => p.CompetencyTypeSettings)
                .ThenInclude(p=>p.CompetencyTypeSettingDetails)
                .Where(x => x.CompetencySettingCode == id)
                .FirstOrDefault();
        }

        public CompetencySetting GetDetails(int id)
        {
            // Loads only the type settings, without their details or any attendances.
            return _context.AppraisalCompetencySettings.Include(p => p.CompetencyTypeSettings)
                .Where(x => x.CompetencySettingCode == id)
                .FirstOrDefault();
        }

        /// <summary>
        /// delete record
        /// </summary>
        public void Remove(CompetencySetting entity)
        {
            // The rule code picks which children are staged, and only children already loaded on
            // the entity count. For example, a TypeValue setting with 2 type settings of 3 details
            // each stages 6 detail deletions, then 2 type settings, then the setting itself; any
            // other code removes only the setting.
            switch (entity.CompetencyRuleCode)
            {
                case (int)CompetencyRuleCode.TypeValue:
                    if (entity.CompetencyTypeSettings != null && entity.CompetencyTypeSettings.Any())
                    {
                        // Each type setting's details collection must be non-null for this
                        // flattening; details are staged before their parents.
                        var competencyTypeSettingDetail = entity.CompetencyTypeSettings.SelectMany(p => p.CompetencyTypeSettingDetails).ToList();
                        if (competencyTypeSettingDetail != null && competencyTypeSettingDetail.Any())
                        {
                            _context.AppraisalCompetencyTypeSettingDetails.RemoveRange(competencyTypeSettingDetail);
                        }
                        _context.AppraisalCompetencyTypeSettings.RemoveRange(entity.CompetencyTypeSettings);
                    }
                    break;
                case (int)CompetencyRuleCode.AttendanceValue:
                    if (entity.CompetencySettingAttendances != null && entity.CompetencySettingAttendances.Any())
                    {
                        _context.AppraisalCompetencyAttendanceSettings.RemoveRange(entity.CompetencySettingAttendances);
                    }
                    break;
            }
            _context.AppraisalCompetencySettings.Remove(entity);
        }
    }
}
