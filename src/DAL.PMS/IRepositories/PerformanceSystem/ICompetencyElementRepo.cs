/*
 * CRUD contract for competency elements with composable and enumerable listings, a search query,
 * and the section rows of an element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.PMS.Entities.PerformanceSystem;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface ICompetencyElementRepo<T> : IDisposable
    {
        void Add(T entity);
        void Edit(T entity);
        IQueryable<T> GetAllQueryable();
        IEnumerable<T> GetAll();
        IQueryable<T> GetAllSearch();
        T GetById(int competencyElementCode);
        void Remove(T entity);
        /// <summary>
        /// Accepts a nullable element code.
        /// </summary>
        List<CompetencyElementSection> GetCompetencyElementSections(int? competencyElementCode);
    }
}
