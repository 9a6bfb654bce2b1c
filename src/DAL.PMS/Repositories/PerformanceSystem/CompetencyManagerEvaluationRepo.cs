/*
 * Stages reads and writes for competency manager evaluations, keyed by
 * CompetencyTypeSettingDetailCode, together with their hierarchy rows and manager-user rows. Each
 * manager user owns a list of employee rows. All methods share one injected PMSContext and none of
 * them saves, so the caller commits afterwards. Each delete path removes employee rows before the
 * users that own them. Edit changes only the evaluation's own fields and audit, while hierarchies
 * and users change through the range, RemoveRelatedData and manager-user methods.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories.PerformanceSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace DAL.PMS.Repositories.PerformanceSystem
{
    public class CompetencyManagerEvaluationRepo : ICompetencyManagerEvaluationRepo<CompetencyManagerEvaluation>, IDisposable
    {
        /// <summary>
        /// Disposed and set to null by Dispose(bool), so the repository owns this context.
        /// </summary>
        private PMSContext _context;
        #region Dispose
        public CompetencyManagerEvaluationRepo(PMSContext context)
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
            // Only the explicit Dispose path releases the context. A repeat call finds it null and
            // returns.
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }
        #endregion

        #region  Add,Edit,Remove End
        public void Add(CompetencyManagerEvaluation entity)
        {
            _context.CompetencyManagerEvaluations.Add(entity);
        }
        public void AddRangeCompetencyManagerUser(List<CompetencyManagerUser> entities)
        {
            _context.CompetencyManagerUsers.AddRange(entities);
        }
        public void AddRangeCompetencyManagerHierarchies(List<CompetencyManagerHierarchy> entities)
        {
            _context.CompetencyManagerHierarchies.AddRange(entities);
        }
        public void RemoveRangeCompetencyManagerHierarchyData(List<CompetencyManagerHierarchy> competencyManagerHierarchies)
        {
            _context.CompetencyManagerHierarchies.RemoveRange(competencyManagerHierarchies);
        }
        public void Edit(CompetencyManagerEvaluation entity)
        {
            // Finds the stored evaluation by CompetencyTypeSettingDetailCode, and a matching row
            // must already exist.
            CompetencyManagerEvaluation _competencyManager = _context.CompetencyManagerEvaluations.SingleOrDefault(c => c.CompetencyTypeSettingDetailCode == entity.CompetencyTypeSettingDetailCode);
            _context.Entry(_competencyManager).Reference(p => p.Audit).Load();
            // Keeps the original creation date and creator by copying them onto the incoming Audit
            // before SetValues, so only the other audit fields change.
            entity.Audit.CreationDate = _competencyManager.Audit.CreationDate;
            entity.Audit.CreatedBy = _competencyManager.Audit.CreatedBy;
            // SetValues copies scalar properties only, so the incoming hierarchies and users are
            // not applied here.
            _context.Entry(_competencyManager).CurrentValues.SetValues(entity);
            _context.Entry(_competencyManager.Audit).CurrentValues.SetValues(entity.Audit);
        }
        #endregion

        public IQueryable<CompetencyManagerEvaluation> GetAllQueryable()
        {
            return _context.CompetencyManagerEvaluations.AsQueryable();
        }
        public IQueryable<CompetencyManagerUser> GetAllCompetencyManagerUserQueryable()
        {
            return _context.CompetencyManagerUsers.AsQueryable();
        }
        public CompetencyManagerEvaluation GetById(int id)
        {
            // The id is the CompetencyTypeSettingDetailCode. Hierarchies, users and the users'
            // employees are eager-loaded so that RemoveRelatedData can find every row. Returns
            // null when nothing matches.
            return _context.CompetencyManagerEvaluations.Include(p => p.CompetencyManagerHierarchies).Include(p => p.CompetencyManagerUsers).ThenInclude(p => p.CompetencyManagerUserEmployees).Where(x => x.CompetencyTypeSettingDetailCode == id).FirstOrDefault();
        }
        public bool CheckSavedById(int id)
        {
            // Checks existence in the database without loading the evaluation.
            return _context.CompetencyManagerEvaluations.Any(p => p.CompetencyTypeSettingDetailCode == id);
        }
        public CompetencyManagerUser GetCompetencyManagerUser(int competencyManagerUserCode)
        {
            return _context.CompetencyManagerUsers.Include(p => p.CompetencyManagerUserEmployees).Where(x => x.CompetencyManagerUserCode == competencyManagerUserCode).FirstOrDefault();
        }
        public List<CompetencyManagerUserEmployee> GetCompetencyManagerUserEmployees(int competencyManagerUserCode)
        {
            return _context.CompetencyManagerUserEmployees.Where(x => x.CompetencyManagerUserCode == competencyManagerUserCode).ToList();
        }
        /// <summary>
        /// Clears the hierarchies and manager users but leaves the evaluation row itself, and skips
        /// null or empty collections. Employees of all users are flattened and removed before their
        /// users. For example, two users holding 3 and 0 employees stage 3 employee deletions, then
        /// 2 user deletions.
        /// </summary>
        public void RemoveRelatedData(CompetencyManagerEvaluation competencyManager)
        {
            if (competencyManager.CompetencyManagerHierarchies != null && competencyManager.CompetencyManagerHierarchies.Count > 0)
            {
                _context.CompetencyManagerHierarchies.RemoveRange(competencyManager.CompetencyManagerHierarchies);
            }
            if (competencyManager.CompetencyManagerUsers != null && competencyManager.CompetencyManagerUsers.Count > 0)
            {
                List<CompetencyManagerUserEmployee> allCompetencyManagerUserEmployee = competencyManager.CompetencyManagerUsers.SelectMany(p => p.CompetencyManagerUserEmployees).ToList();
                if (allCompetencyManagerUserEmployee != null && allCompetencyManagerUserEmployee.Count > 0)
                {
                    _context.CompetencyManagerUserEmployees.RemoveRange(allCompetencyManagerUserEmployee);

                }
                _context.CompetencyManagerUsers.RemoveRange(competencyManager.CompetencyManagerUsers);
            }
        }
        #region CompetencyManagerUser
        public void AddCompetencyManagerUser(CompetencyManagerUser entity)
        {
            _context.CompetencyManagerUsers.Add(entity);
        }
        public void EditCompetencyManagerUser(CompetencyManagerUser entity)
        {
            // Reads the stored employee rows from the database rather than from the entity, so old
            // rows are removed whatever the incoming list holds.
            List<CompetencyManagerUserEmployee> _competencyManagerUserEmployees = _context.CompetencyManagerUserEmployees.Where(p => p.CompetencyManagerUserCode == entity.CompetencyManagerUserCode).ToList();
            if (_competencyManagerUserEmployees != null && _competencyManagerUserEmployees.Count > 0)
            {
                _context.CompetencyManagerUserEmployees.RemoveRange(_competencyManagerUserEmployees);
            }
            // A user who evaluates all employees keeps no explicit list, so the old rows are
            // cleared and nothing is added.
            if (!entity.EvaluateAllEmployee)
            {
                _context.CompetencyManagerUserEmployees.AddRange(entity.CompetencyManagerUserEmployees);
            }
            // Scalar fields are then copied onto the tracked user row that matches the code.
            CompetencyManagerUser _competencyManagerUser = _context.CompetencyManagerUsers.SingleOrDefault(c => c.CompetencyManagerUserCode == entity.CompetencyManagerUserCode);
            _context.Entry(_competencyManagerUser).CurrentValues.SetValues(entity);
        }
        public void RemoveCompetencyManagerUser(CompetencyManagerUser competencyManagerUser)
        {
            // Employee rows on the user are staged for deletion ahead of the user itself.
            if (competencyManagerUser.CompetencyManagerUserEmployees != null && competencyManagerUser.CompetencyManagerUserEmployees.Count > 0)
            {
                _context.CompetencyManagerUserEmployees.RemoveRange(competencyManagerUser.CompetencyManagerUserEmployees);
            }
            _context.CompetencyManagerUsers.Remove(competencyManagerUser);

        }
        #endregion
    }
}
