/*
 * Stages creating, editing, deleting and querying measure settings, their six kinds of scope
 * children and their employee assignations, all on one shared PMSContext. No method here calls
 * SaveChanges, so every Add, Remove and SetValues only marks entities on the context until
 * something saves it. Edit and Remove find child rows through the parent's navigation collections.
 * SaveMeasureSettingAssignation copies replaced assignations into the history set, then re-adds
 * the new list and numbers any row whose Sequence is zero. Dispose releases the context itself, so
 * the repository must not be used afterwards.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities;
using DAL.PMS.IRepositories;
using DAL.PMS.Model;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.ExtensionMethods;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System;
using SharedKernel.Global.Entities;

namespace DAL.PMS.Repositories
{
    public class MeasureSettingRepo : IMeasureSettingRepo<MeasureSetting>
    {
        /// <summary>
        /// Every method reads and stages changes through this context; Dispose sets it to null, and
        /// any later call then fails.
        /// </summary>
        private PMSContext _context;

        public MeasureSettingRepo(PMSContext context)
        {
            this._context = context;
        }



        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Disposes the context only when called from Dispose; a second call finds the field null
        /// and returns, so disposing twice is harmless.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }

        /// <summary>
        /// Adds the setting, then adds each non-empty child collection to its own set, so the
        /// children are inserted with the parent on the next save.
        /// </summary>
        public void Add(MeasureSetting entity)
        {
            _context.MeasureSettings.Add(entity);

            #region add child
            if (entity.MeasureSettingDivisions.Any())
            {
                _context.MeasureSettingDivisions.AddRange(entity.MeasureSettingDivisions);
            }
            if (entity.MeasureSettingDepartments.Any())
            {
                _context.MeasureSettingDepartments.AddRange(entity.MeasureSettingDepartments);
            }
            if (entity.MeasureSettingSections.Any())
            {
                _context.MeasureSettingSections.AddRange(entity.MeasureSettingSections);
            }
            if (entity.MeasureSettingPositions.Any())
            {
                _context.MeasureSettingPositions.AddRange(entity.MeasureSettingPositions);
            }
            if (entity.MeasureSettingLevels.Any())
            {
                _context.MeasureSettingLevels.AddRange(entity.MeasureSettingLevels);
            }
            if (entity.MeasureSettingEmployees.Any())
            {
                _context.MeasureSettingEmployees.AddRange(entity.MeasureSettingEmployees);
            }
            #endregion

        }

        /// <summary>
        /// Replaces the stored setting with the given one: scalar values and Audit are copied onto
        /// the tracked row, and every child collection is deleted and re-added from the incoming
        /// entity rather than merged.
        /// </summary>
        public void Edit(MeasureSetting entity)
        {
            var old = _context.MeasureSettings.SingleOrDefault(c => c.MeasureSettingCode == entity.MeasureSettingCode);
            // Audit must be loaded before its creation fields are read and before its values are
            // overwritten below.
            _context.Entry(old).Reference(p => p.Audit).Load();
            // Copies the stored creation date and creator into the incoming Audit, so SetValues
            // below keeps them while the other audit fields take the new values.
            entity.Audit.CreationDate = old.Audit.CreationDate;
            entity.Audit.CreatedBy = old.Audit.CreatedBy;

            _context.Entry(old).CurrentValues.SetValues(entity);
            _context.Entry(old.Audit).CurrentValues.SetValues(entity.Audit);


            #region delete child 
            // The children come from the stored row, so every existing link is removed, including
            // links that also appear in the incoming entity; those are added back below.
            if (old.MeasureSettingDivisions.Any())
            {
                _context.MeasureSettingDivisions.RemoveRange(old.MeasureSettingDivisions);
            }
            if (old.MeasureSettingDepartments.Any())
            {
                _context.MeasureSettingDepartments.RemoveRange(old.MeasureSettingDepartments);
            }
            if (old.MeasureSettingSections.Any())
            {
                _context.MeasureSettingSections.RemoveRange(old.MeasureSettingSections);
            }
            if (old.MeasureSettingPositions.Any())
            {
                _context.MeasureSettingPositions.RemoveRange(old.MeasureSettingPositions);
            }
            if (old.MeasureSettingLevels.Any())
            {
                _context.MeasureSettingLevels.RemoveRange(old.MeasureSettingLevels);
            }
            if (old.MeasureSettingEmployees.Any())
            {
                _context.MeasureSettingEmployees.RemoveRange(old.MeasureSettingEmployees);
            }
            #endregion

            #region add child 
            if (entity.MeasureSettingDivisions.Any())
            {
                _context.MeasureSettingDivisions.AddRange(entity.MeasureSettingDivisions);
            }
            if (entity.MeasureSettingDepartments.Any())
            {
                _context.MeasureSettingDepartments.AddRange(entity.MeasureSettingDepartments);
            }
            if (entity.MeasureSettingSections.Any())
            {
                _context.MeasureSettingSections.AddRange(entity.MeasureSettingSections);
            }
            if (entity.MeasureSettingPositions.Any())
            {
                _context.MeasureSettingPositions.AddRange(entity.MeasureSettingPositions);
            }
            if (entity.MeasureSettingLevels.Any())
            {
                _context.MeasureSettingLevels.AddRange(entity.MeasureSettingLevels);
            }
            if (entity.MeasureSettingEmployees.Any())
            {
                _context.MeasureSettingEmployees.AddRange(entity.MeasureSettingEmployees);
            }
            #endregion
        }

        public IQueryable<MeasureSetting> GetAllQueryable()
        {
            return _context.MeasureSettings.AsQueryable();
        }
        public IEnumerable<MeasureSetting> GetAll()
        {
            return _context.MeasureSettings.ToList();
        }
        /// <summary>
        /// A row matches when either the type code or the category code equals its argument. For
        /// example, 2 and 7 return rows of type 2 in any category plus rows of category 7 of any
        /// type.
        /// </summary>
        public IEnumerable<MeasureSetting> GetAll(int? measureTypeCode, int? measureCategoryCode)
        {
            return _context.MeasureSettings
                .Where(p =>
                p.MeasureTypeCode == measureTypeCode
                || p.MeasureCategoryCode == measureCategoryCode).ToList();
        }

        /// <summary>
        /// Filters settings in one of two modes and returns the page that PagingRequest selects.
        /// </summary>
        public PagingResult<MeasureSetting> GetAllSearch(SearchMeasureSettingDto search)
        {
            var iq = _context.MeasureSettings.AsQueryable();

            // Advanced search passes each code's HasValue to WhereIf as its condition, so a
            // missing code leaves that filter unapplied.
            if (!search.IsQuickSearch)
            {
                iq = iq
                         .WhereIf(search.SrchMeasureTypeCode.HasValue, p => p.MeasureTypeCode == search.SrchMeasureTypeCode)
                         .WhereIf(search.SrchMeasureCategoryCode.HasValue, p => p.MeasureCategoryCode == search.SrchMeasureCategoryCode)
                         .AsQueryable();
            }
            else if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                // Quick search with text keeps rows whose own, type or category Name or
                // Arabic_Name contains it; quick search with empty text falls through both
                // branches and applies no filter.
                iq = iq.
                    Where(p =>
                    p.Arabic_Name.Contains(search.SrchQuickSearch) ||
                    p.Name.Contains(search.SrchQuickSearch) ||
                p.MeasureType.Name.Contains(search.SrchQuickSearch) ||
                p.MeasureType.Arabic_Name.Contains(search.SrchQuickSearch) ||
                p.MeasureCategory.Name.Contains(search.SrchQuickSearch) ||
                p.MeasureCategory.Arabic_Name.Contains(search.SrchQuickSearch)).AsQueryable();
            }


            return iq.ToPagingResult(search.PagingRequest);
        }

        /// <summary>
        /// Returns null when no setting has the code.
        /// </summary>
        public MeasureSetting GetById(int code)
        {
            return _context.MeasureSettings
                 .FirstOrDefault(x => x.MeasureSettingCode == code);
        }

        public IEnumerable<MeasureSettingEmployee> GetMeasureSettingEmployees(int id)
        {
            return _context.MeasureSettingEmployees.Where(p => p.MeasureSettingCode == id).ToList();
        }

        /// <summary>
        /// Stages deletion of the setting, its six child collections as loaded on the entity, and
        /// every assignation history row that carries its code.
        /// </summary>
        public void Remove(MeasureSetting entity)
        {
            if (entity.MeasureSettingDepartments.Any())
            {
                _context.MeasureSettingDepartments.RemoveRange(entity.MeasureSettingDepartments);
            }

            if (entity.MeasureSettingDivisions.Any())
            {
                _context.MeasureSettingDivisions.RemoveRange(entity.MeasureSettingDivisions);
            }
            if (entity.MeasureSettingEmployees.Any())
            {
                _context.MeasureSettingEmployees.RemoveRange(entity.MeasureSettingEmployees);
            }
            if (entity.MeasureSettingLevels.Any())
            {
                _context.MeasureSettingLevels.RemoveRange(entity.MeasureSettingLevels);
            }
            if (entity.MeasureSettingPositions.Any())
            {
                _context.MeasureSettingPositions.RemoveRange(entity.MeasureSettingPositions);
            }
            if (entity.MeasureSettingSections.Any())
            {
                _context.MeasureSettingSections.RemoveRange(entity.MeasureSettingSections);
            }
            // The query is deferred: Any runs it once to test for rows, and RemoveRange runs it
            // again to load and mark them.
            var measureSettingAssignationHist = _context.MeasureSettingAssignationHistory
                .Where(p => p.MeasureSettingCode == entity.MeasureSettingCode);

            if (measureSettingAssignationHist.Any())
            {
                _context.MeasureSettingAssignationHistory.RemoveRange(measureSettingAssignationHist);
            }

            _context.MeasureSettings.Remove(entity);
        }
        public IEnumerable<MeasureSettingAssignation> GetMeasureSettingAssignation(int measureSettingCode)
        {
            return _context.MeasureSettingAssignations.Where(p => p.MeasureSettingCode == measureSettingCode).ToList();
        }

        /// <summary>
        /// Stored rows of this setting whose codes appear in the list are copied to history and
        /// removed, then the whole list is added.
        /// </summary>
        public void SaveMeasureSettingAssignation(List<MeasureSettingAssignation> entityList)
        {
            // The setting code comes from the first element only, so every entry is treated as
            // belonging to that setting.
            var measureSettingCode = entityList.FirstOrDefault().MeasureSettingCode;
            var measureSetting = GetById(measureSettingCode);
            var list = _context.MeasureSettingAssignations
                .Where(p => p.MeasureSettingCode == measureSettingCode
                && entityList.Select(x => x.MeasureSettingAssignationCode).Contains(p.MeasureSettingAssignationCode));
            if (list != null && list.Any())
            {
                // Each matched row is converted before removal, so the replaced values are kept in
                // the history set.
                _context.MeasureSettingAssignationHistory.AddRange(list.Select(p => p.ConvertToHistory()).ToList());
            }

            _context.MeasureSettingAssignations.RemoveRange(list);

            // An entry with Sequence 0 gets its employee's highest stored Sequence in the same
            // measure category plus one: stored 1 and 3 give 4, and no stored rows give 1. The
            // query reads the database, so rows removed above but not yet saved still count toward
            // the maximum. Entries with a non-zero Sequence keep their value.
            entityList.Where(p => p.Sequence == 0).ToList().ForEach(p =>
            {
                var seq = 0;
                var activeDuty = _context.MeasureSettingAssignations.Where(x => x.EmployeeCode == p.EmployeeCode && x.MeasureSetting.MeasureCategoryCode == measureSetting.MeasureCategoryCode).ToList();
                if (activeDuty != null && activeDuty.Count > 0)
                {
                    seq = activeDuty.Max(x => x.Sequence);
                }
                p.Sequence = seq + 1;
            });

            _context.MeasureSettingAssignations.AddRange(entityList);
        }
        /// <summary>
        /// The id is a measure setting code; all of its assignations are removed without being
        /// copied to history.
        /// </summary>
        public void RemoveMeasureSettingAssignation(int id)
        {
            var measureSettingAssignation = _context.MeasureSettingAssignations.Where(p => p.MeasureSettingCode == id).ToList();

            _context.MeasureSettingAssignations.RemoveRange(measureSettingAssignation);
        }

        /// <summary>
        /// Returns only the assignation codes, or an empty list when the setting has none.
        /// </summary>
        public List<int> GetMeasureSettingAssignationCodes(int measureSettingCode)
        {
            var measureSettingAssignation = _context.MeasureSettingAssignations
                .Where(p => p.MeasureSettingCode == measureSettingCode).Select(p=> p.MeasureSettingAssignationCode).ToList();

            return measureSettingAssignation;
        }
    }
}
