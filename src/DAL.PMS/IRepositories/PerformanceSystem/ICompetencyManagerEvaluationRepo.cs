/*
 * Contract for manager-evaluation settings and their children. It saves the main entity, adds
 * users and hierarchies in bulk, removes hierarchies in bulk, and adds, edits, removes and loads a
 * single CompetencyManagerUser with its employee rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.PMS.Entities.PerformanceSystem;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface ICompetencyManagerEvaluationRepo<T> : IDisposable
    {
        void Add(T entity);
        /// <summary>
        /// Child rows are added in bulk through this repository instead of through separate ones.
        /// </summary>
        void AddRangeCompetencyManagerUser(List<CompetencyManagerUser> entities);
        void AddRangeCompetencyManagerHierarchies(List<CompetencyManagerHierarchy> entities);
        void RemoveRangeCompetencyManagerHierarchyData(List<CompetencyManagerHierarchy> competencyManagerHierarchies);
        void Edit(T entity);
        IQueryable<T> GetAllQueryable();
        IQueryable<CompetencyManagerUser> GetAllCompetencyManagerUserQueryable();
        T GetById(int id);
        /// <summary>
        /// Returns a yes or no for the id, so callers can choose between Add and Edit without
        /// loading the row.
        /// </summary>
        bool CheckSavedById(int id);
        CompetencyManagerUser GetCompetencyManagerUser(int competencyManagerUserCode);
        /// <summary>
        /// Loads the employee rows of one user by CompetencyManagerUserCode.
        /// </summary>
        List<CompetencyManagerUserEmployee> GetCompetencyManagerUserEmployees(int competencyManagerUserCode);
        void RemoveRelatedData(T competencyManager);
        void AddCompetencyManagerUser(CompetencyManagerUser entity);
        void EditCompetencyManagerUser(CompetencyManagerUser entity);
        void RemoveCompetencyManagerUser(CompetencyManagerUser competencyManagerUser);
    }
}
