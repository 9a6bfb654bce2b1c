/*
 * Stages reads and writes for competency elements and their four kinds of link rows (competencies,
 * sections, positions, levels) on an injected PMSContext. No method saves, so each write only
 * changes what the context tracks until the caller saves it. Edit and Remove treat the link rows
 * as owned by the element. Edit swaps the stored links for the incoming ones, and Remove deletes
 * the links before the element. GetById eager-loads all four link collections, which Remove relies
 * on.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class CompetencyElementRepo : ICompetencyElementRepo<CompetencyElement>, IDisposable
    {
        /// <summary>
        /// Shared by every method and set to null by Dispose, after which the repository can no
        /// longer be used.
        /// </summary>
        private PMSContext _context;

        public CompetencyElementRepo(PMSContext context)
        {
            _context = context;
        }
        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context passed to the constructor, so the repository owns it. The null
        /// check turns a second Dispose into a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }
        #endregion
        #region  Add,Edit,Remove End
        public void Add(CompetencyElement entity)
        {
            _context.CompetencyElements.Add(entity);
        }
        public void Edit(CompetencyElement entity)
        {
            // Expects a stored element with the same CompetencyElementCode. That tracked row is
            // the one that receives the new values.
            CompetencyElement _competencyElement = _context.CompetencyElements.SingleOrDefault(c => c.CompetencyElementCode == entity.CompetencyElementCode);
            // Audit is a reference navigation the query above does not load, so it is loaded here
            // before its creation fields are read.
            _context.Entry(_competencyElement).Reference(p => p.Audit).Load();
            // Copies the stored creation fields onto the incoming Audit, so the SetValues below
            // keeps them instead of taking whatever the caller sent.
            entity.Audit.CreationDate = _competencyElement.Audit.CreationDate;
            entity.Audit.CreatedBy = _competencyElement.Audit.CreatedBy;
            _context.Entry(_competencyElement).CurrentValues.SetValues(entity);
            _context.Entry(_competencyElement.Audit).CurrentValues.SetValues(entity.Audit);
            // Links are replaced wholesale rather than compared. Every existing link is deleted
            // and every incoming link is added, so an empty incoming collection leaves no links of
            // that kind.
            if (_competencyElement.CompetencyElementCompetencies.Any())
            {
                _context.CompetencyElementCompetencies.RemoveRange(_competencyElement.CompetencyElementCompetencies);
            }
            if (_competencyElement.CompetencyElementSections.Any())
            {
                _context.CompetencyElementSections.RemoveRange(_competencyElement.CompetencyElementSections);
            }
            if (_competencyElement.CompetencyElementPositions.Any())
            {
                _context.CompetencyElementPositions.RemoveRange(_competencyElement.CompetencyElementPositions);
            }
            if (_competencyElement.CompetencyElementLevels.Any())
            {
                _context.CompetencyElementLevels.RemoveRange(_competencyElement.CompetencyElementLevels);
            }

            if (entity.CompetencyElementCompetencies.Any())
            {
                _context.CompetencyElementCompetencies.AddRange(entity.CompetencyElementCompetencies);
            }
            if (entity.CompetencyElementSections.Any())
            {
                _context.CompetencyElementSections.AddRange(entity.CompetencyElementSections);
            }
            if (entity.CompetencyElementPositions.Any())
            {
                _context.CompetencyElementPositions.AddRange(entity.CompetencyElementPositions);
            }
            if (entity.CompetencyElementLevels.Any())
            {
                _context.CompetencyElementLevels.AddRange(entity.CompetencyElementLevels);
            }
        }
        #endregion
        /// <summary>
        /// Deferred and unfiltered with no includes. The caller composes filters and runs the
        /// query.
        /// </summary>
        public IQueryable<CompetencyElement> GetAllQueryable()
        {
            return _context.CompetencyElements.AsQueryable();
        }
        /// <summary>
        /// Loads every element into memory at once, without its link collections.
        /// </summary>
        public IEnumerable<CompetencyElement> GetAll()
        {
            return _context.CompetencyElements.ToList();
        }
        public IQueryable<CompetencyElement> GetAllSearch()
        {
            return _context.CompetencyElements.AsQueryable();
        }
        public CompetencyElement GetById(int competencyElementCode)
        {
            // Returns null when no element has the code.
            return _context.CompetencyElements.Include(p => p.CompetencyElementCompetencies).Include(p => p.CompetencyElementLevels).Include(p => p.CompetencyElementSections).Include(p => p.CompetencyElementPositions).Where(x => x.CompetencyElementCode == competencyElementCode).FirstOrDefault();
        }
        /// <summary>
        /// Only link rows present in the entity's collections are deleted, so pass an entity loaded
        /// the way GetById loads it.
        /// </summary>
        public void Remove(CompetencyElement entity)
        {
            if (entity.CompetencyElementCompetencies.Any())
            {
                _context.CompetencyElementCompetencies.RemoveRange(entity.CompetencyElementCompetencies);
            }
            if (entity.CompetencyElementSections.Any())
            {
                _context.CompetencyElementSections.RemoveRange(entity.CompetencyElementSections);
            }
            if (entity.CompetencyElementPositions.Any())
            {
                _context.CompetencyElementPositions.RemoveRange(entity.CompetencyElementPositions);
            }
            if (entity.CompetencyElementLevels.Any())
            {
                _context.CompetencyElementLevels.RemoveRange(entity.CompetencyElementLevels);
            }
            _context.CompetencyElements.Remove(entity);
        }
        public List<CompetencyElementSection> GetCompetencyElementSections(int? competencyElementCode)
        {

            // Queries the section link table directly and returns an empty list when nothing
            // matches.
            return _context.CompetencyElementSections.Where(p => p.CompetencyElementCode == competencyElementCode).ToList();
        }
    }
}
