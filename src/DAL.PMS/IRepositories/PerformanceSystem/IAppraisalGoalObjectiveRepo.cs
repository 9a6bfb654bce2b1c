/*
 * Contract for goal objectives that inserts them and reads them in three shapes: by id, with
 * details, or without relations. It also offers narrow updates for audit fields, sent state,
 * manager approval and forward status.
 */
using System;
using System.Linq;

namespace DAL.PMS.IRepositories.PerformanceSystem
{
    public interface IAppraisalGoalObjectiveRepo<T> : IDisposable
    {
        void Add(T entity);
        /// <summary>
        /// Takes the code and the new values instead of an entity, as do the other narrow update
        /// methods below it, except UpdateForwardStatus.
        /// </summary>
        void UpdateAppraisalGoalObjectiveAudit(int appraisalGoalObjectiveCode, int modifiedBy, DateTime modificationDate);
        IQueryable<T> GetAllQueryable();
        T GetById(int appraisalGoalObjectiveCode);
        T GetDetails(int appraisalGoalObjectiveCode);
        T GetByIdWithoutRelation(int appraisalGoalObjectiveCode);
        void UpdateAppraisalGoalObjectiveIsSent(int appraisalGoalObjectiveCode, int responsibleKPIUserId);
        /// <summary>
        /// Maps a detail code to its owning objective code, matching
        /// AppraisalGoalObjectiveDetail.AppraisalGoalObjectiveCode.
        /// </summary>
        int GetAppraisalGoalObjectiveCodeByDetaileCode(int appraisalGoalObjectiveDetailCode);
        void UpdateAppraisalGoalObjectiveMangerUserApproved(int appraisalGoalObjectiveCode, byte mangerUserApproved, DateTime approvedDate);
        void UpdateAppraisalGoalObjectiveNotSent(int appraisalGoalObjectiveCode);
        void UpdateForwardStatus(T entity);
        int? GetForwardUserId(int appraisalGoalObjectiveCode);
    }
}
