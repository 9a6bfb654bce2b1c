/*
 * Contract for competency approvals with add, edit and reads but no remove. It also offers a query
 * over signatures, a save of one signature with an isInverse flag, and a manager lookup.
 */
using System;
using System.Linq;
using DAL.PMS.Entities.PerformanceSystem;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface ICompetencyApprovalRepo<T> : IDisposable
    {
        void Add(T entity);
        IQueryable<T> GetAllQueryable();
        T GetById(int competencyApprovalCode);
        void Edit(T entity);
        IQueryable<CompetencyApprovalSignature> GetApprovalSignatureQueryable();
        void SaveCompetencyApprovalSignature(CompetencyApprovalSignature entity, bool isInverse);
        /// <summary>
        /// Resolves a manager code by employee and user type, optionally narrowed by hierarchy or
        /// other-section codes, and the result may be null.
        /// </summary>
        int? GetEmployeeMangerCode(int employeeId, int userType, string hirarchyCode = "", string otherSectionCode = "");
    }
}
