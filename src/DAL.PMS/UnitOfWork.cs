/*
 * Coordinates one PMSContext that every repository shares. Each repository property builds a fresh
 * repository over that same context, so changes made through any of them are saved together by one
 * Commit call. When the caller has set LogData with auditing switched on, Commit reads the pending
 * changes from the change tracker before SaveChanges. This order matters because EF Core resets
 * entry states once it saves. It then writes audit rows through AuditingDataRepository to a
 * separate logging connection, but only if the save changed something. Auditing errors are caught
 * and dropped so they never block or change the save itself. Dispose releases the context, and
 * repositories built after that get a null context.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories;
using DAL.PMS.IRepositories.Appraisal;
using DAL.PMS.IRepositories.PerformanceSystem;
using DAL.PMS.Repositories;
using DAL.PMS.Repositories.Appraisal;
using DAL.PMS.Repositories.PerformanceSystem;
using LoggingDB;
using LoggingDB.Model;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS
{
    /// <summary>
    /// Used as the transaction boundary. Callers get repositories from it, stage changes, then call
    /// Commit once. Nothing is written to the database until Commit.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Owned by this instance from construction until Dispose, which disposes it and sets it to
        /// null. Every repository property reads this field at the moment it is accessed.
        /// </summary>
        private PMSContext _context;

        /// <summary>
        /// Read from ConnectionManager on each access rather than cached, so it always follows the
        /// current branch log setting. Audit rows go to this store, not through _context, which
        /// keeps them out of the PMS unit of work.
        /// </summary>
        string LoggingConnectionString => ConnectionManager.BranchLogConnectionString;

        /// <summary>
        /// Caller-supplied audit context. Leaving it null, or with IsAuditingDataEnabled false,
        /// turns auditing off for Commit. GetLogEntries also writes user and menu descriptions back
        /// into this object, so its contents change during Commit.
        /// </summary>
        public LogData LogData { get; set; }

        /// <summary>
        /// The context is injected, not created here, but this class still disposes it. Don't share
        /// the same context instance with another owner that disposes it too.
        /// </summary>
        public UnitOfWork(PMSContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime that no finalizer needs to run for this object, following the
            // standard dispose pattern.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed path does any work, because the context is a managed resource. The null
        /// check makes a second Dispose call a no-op instead of disposing twice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_context != null)
                {
                    _context.Dispose();
                    // After this, _context is null. Any later Commit or repository access will
                    // pass or use null.
                    _context = null;
                }
            }
        }

        /// <summary>
        /// Returns the number of state entries SaveChanges wrote. An exception from SaveChanges
        /// reaches the caller, and in that case no audit is written.
        /// </summary>
        public int Commit()
        {
            // These defaults stand if reading LogData throws. Commit then saves without auditing
            // and does not fail.
            bool isAuditingDataEnabled = false;
            List<AuditDataModel> auditEntries = new List<AuditDataModel>();

            try
            {
                // The null check short-circuits first, so a missing LogData never throws here and
                // simply disables auditing.
                isAuditingDataEnabled = LogData != null && LogData.IsAuditingDataEnabled;
                if (isAuditingDataEnabled)
                    auditEntries = GetLogEntries();
            }
            catch (Exception) { }

            // Audit entries were captured above on purpose. After this call, Added and Modified
            // entries become Unchanged and Deleted ones are detached, so the changes could no
            // longer be found.
            int saveChangesResult = _context.SaveChanges();


            // Logging needs auditing on and at least one row saved. For example, if a Commit saves
            // 3 entries, the captured list is logged. If it saves 0, nothing is logged, even if
            // entries were captured. When collection failed earlier, an empty list is still passed
            // on.
            if (isAuditingDataEnabled && saveChangesResult > 0)
                LogSaveChangesData(auditEntries);
            return saveChangesResult;
        }

        /// <summary>
        /// Builds audit models for the pending changes. It must run before SaveChanges. Any
        /// exception inside yields an empty list rather than propagating, so auditing problems
        /// degrade to "no audit" for this commit.
        /// </summary>
        private List<AuditDataModel> GetLogEntries()
        {
            try
            {
                // Only inserts, updates and deletes are audited. Unchanged and Detached entries
                // are skipped. ToList freezes the set so later queries on the context can't change
                // what gets logged.
                List<EntityEntry> changedEntries = _context.ChangeTracker.Entries()
                .Where(p => p.State == Microsoft.EntityFrameworkCore.EntityState.Added || p.State == Microsoft.EntityFrameworkCore.EntityState.Modified || p.State == Microsoft.EntityFrameworkCore.EntityState.Deleted)
                .ToList();

                // Exiting early skips the two lookup queries below when there is nothing to audit.
                if (changedEntries.Count == 0)
                    return new List<AuditDataModel>();

                // SingleOrDefault gives null when no user matches and throws when several match. A
                // throw is caught below, and the whole commit is then saved without audit.
                var user = _context.SecurityUser.SingleOrDefault(p => p.SecurityUserCode == this.LogData.UserCode);
                var menu = _context.SystemMenu.SingleOrDefault(p => p.SystemMenuCode == this.LogData.MenuCode);
                // The null-conditional access leaves the descriptions null when the user or menu
                // row is missing, instead of failing the audit.
                this.LogData.UserDescription = user?.Name;
                this.LogData.UserDescriptionAr = user?.Arabic_Name;
                this.LogData.MenuDescription = menu?.Name;
                this.LogData.MenuDescriptionAr = menu?.Arabic_Name;

                // LogData is copied into a LogDataModel for the logging layer. Because logData is
                // passed by ref, CopyObject may replace the instance created here.
                LogDataModel logData = new LogDataModel();
                // A new logging repository is built for each call on the logging connection, not
                // on _context, so nothing here adds entries to the PMS change tracker.
                AuditingDataRepository auditingDataRepository = new AuditingDataRepository(LoggingConnectionString);
                auditingDataRepository.CopyObject(this.LogData, ref logData);
                // The logging repository turns the tracked entries plus the copied request data
                // into the list that Commit keeps until after the save.
                return auditingDataRepository.GetLogEntries(changedEntries, logData);
            }
            catch (Exception) { return new List<AuditDataModel>(); }

        }

        /// <summary>
        /// Runs only after SaveChanges has already succeeded. If logging fails, the exception is
        /// swallowed, and the business data stays saved with no matching audit rows.
        /// </summary>
        private void LogSaveChangesData(List<AuditDataModel> logEntries)
        {
            try
            {
                AuditingDataRepository auditingDataRepository = new AuditingDataRepository(LoggingConnectionString);
                auditingDataRepository.Log(logEntries);

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Each property access builds a new repository instance. Two reads of the same property
        /// are different objects, but they share _context, so staged changes from all repositories
        /// are saved together by one Commit.
        /// </summary>
        public IDepartmentRepo DepartmentRepo => new DepartmentRepo(_context);

        public IEmployeeRepo EmployeeRepo => new EmployeeRepo(_context);

        public IPositionRepo PositionRepo => new PositionRepo(_context);

        public IPenaltiesListRepo PenaltiesListRepo => new PenaltiesListRepo(_context);

        public ISectionRepo SectionRepo => new SectionRepo(_context);

        public ISecurityUserRepo SecurityUserRepo => new SecurityUserRepo(_context);

        /// <summary>
        /// Besides the specific repository classes, entities use generic repositories of three
        /// kinds. The kind is chosen per entity by the interface type each property declares.
        /// </summary>
        public IGenericReadRepository<UserType> UserTypeRepository => new GenericReadRepository<UserType>(_context);

        // Other Repos

        public IGenericRepository<CalculationMethod> CalculationMethodRepo => new GenericRepository<CalculationMethod>(_context);

        /// <summary>
        /// The Appraisal repositories carry their entity type in the interface's type argument.
        /// Each property pairs the interface with one concrete repository class for that entity.
        /// </summary>
        public IAppraisalCategoryRepo<AppraisalCategory> AppraisalCategoryRepo => new AppraisalCategoryRepo(_context);

        public IAppraisalCategoryDepartmentRepo<AppraisalCategoryDepartment> AppraisalCategoryDepartmentRepo => new AppraisalCategoryDepartmentRepo(_context);

        public IAppraisalCategoryTypeRepo<AppraisalCategoryType> AppraisalCategoryTypeRepo => new AppraisalCategoryTypeRepo(_context);

        public IAppraisalElementRepo<AppraisalElement> AppraisalElementRepo => new AppraisalElementRepo(_context);

        public IAppraisalElementCategoryRepo<AppraisalElementCategory> AppraisalElementCategoryRepo => new AppraisalElementCategoryRepo(_context);

        public IAppraisalElementEmployeeRepo<AppraisalElementEmployee> AppraisalElementEmployeeRepo => new AppraisalElementEmployeeRepo(_context);

        public IAppraisalElementGroupRepo<AppraisalElementGroup> AppraisalElementGroupRepo => new AppraisalElementGroupRepo(_context);

        public IDepartmentRelationshipRepo<DepartmentRelationship> DepartmentRelationshipRepo => new DepartmentRelationshipRepo(_context);

        public ISectionRelationshipRepo<SectionRelationship> SectionRelationshipRepo => new SectionRelationshipRepo(_context);

        public IAppraisalElementPositionRepo<AppraisalElementPosition> AppraisalElementPositionRepo => new AppraisalElementPositionRepo(_context);

        public IAppraisalElementSectionRepo<AppraisalElementSection> AppraisalElementSectionRepo => new AppraisalElementSectionRepo(_context);

        public IAppraisalElementLevelRepo<AppraisalElementLevel> AppraisalElementLevelRepo => new AppraisalElementLevelRepo(_context);

        public IAppraisallevelRepo<Appraisallevel> AppraisallevelRepo => new AppraisallevelRepo(_context);

        /// <summary>
        /// The attendance point repositories follow the same pattern. Each is a concrete class over
        /// _context, exposed through an interface typed to its own entity.
        /// </summary>
        public IAttendancePointMissingFingerprintRepo<AttendancePointMissingFingerprint> AttendancePointMissingFingerprintRepo => new AttendancePointMissingFingerprintRepo(_context);

        public IAttendancePointPenaltyRepo<AttendancePointPenalty> AttendancePointPenaltyRepo => new AttendancePointPenaltyRepo(_context);

        public IAttendancePointSetupRepo<AttendancePointSetup> AttendancePointSetupRepo => new AttendancePointSetupRepo(_context);

        public IAttendancePointShortAndLateRepo<AttendancePointShortAndLate> AttendancePointShortAndLateRepo => new AttendancePointShortAndLateRepo(_context);

        public IAttendancePointTimePermissionRepo<AttendancePointTimePermission> AttendancePointTimePermissionRepo => new AttendancePointTimePermissionRepo(_context);

        public IAttendancePointVacationRepo<AttendancePointVacation> AttendancePointVacationRepo => new AttendancePointVacationRepo(_context);

        public ICurveRepo<Curve> CurveRepo => new CurveRepo(_context);

        public ICurvedlevelRepo<Curvedlevel> CurvedlevelRepo => new CurvedlevelRepo(_context);

        public IDepartmentAppraisalElementRepo<DepartmentAppraisalElement> DepartmentAppraisalElementRepo => new DepartmentAppraisalElementRepo(_context);

        public IDepartmentAppraisalElementDetailRepo<DepartmentAppraisalElementDetail> DepartmentAppraisalElementDetailRepo => new DepartmentAppraisalElementDetailRepo(_context);

        public IDepartmentEvaluationRepo<DepartmentEvaluation> DepartmentEvaluationRepo => new DepartmentEvaluationRepo(_context);

        public IDepartmentEvaluationCategoryRepo<DepartmentEvaluationCategory> DepartmentEvaluationCategoryRepo => new DepartmentEvaluationCategoryRepo(_context);

        public IEmployeeEvaluationRepo<EmployeeEvaluation> EmployeeEvaluationRepo => new EmployeeEvaluationRepo(_context);

        public IEmployeeEvaluationCategoryRepo<EmployeeEvaluationCategory> EmployeeEvaluationCategoryRepo => new EmployeeEvaluationCategoryRepo(_context);

        public IEmployeeEvaluationItemRepo<EmployeeEvaluationItem> EmployeeEvaluationItemRepo => new EmployeeEvaluationItemRepo(_context);

        /// <summary>
        /// Evaluation period, month and repeat-date repositories are separate instances. Changes
        /// through them are saved together only when one Commit follows all of them.
        /// </summary>
        public IEvaluationPeriodRepo<EvaluationPeriod> EvaluationPeriodRepo => new EvaluationPeriodRepo(_context);

        public IEvaluationPeriodMonthRepo<EvaluationPeriodMonth> EvaluationPeriodMonthRepo => new EvaluationPeriodMonthRepo(_context);

        public IEvaluationRepeatDatesRepo<EvaluationRepeatDates> EvaluationRepeatDatesRepo => new EvaluationRepeatDatesRepo(_context);

        public IEvaluationTypeRepo<EvaluationType> EvaluationTypeRepo => new EvaluationTypeRepo(_context);

        public IEvaluationTypeAllowedEvaluateRepo<EvaluationTypeAllowedEvaluate> EvaluationTypeAllowedEvaluateRepo => new EvaluationTypeAllowedEvaluateRepo(_context);

        public IEvaluationTypeCategoryRepo<EvaluationTypeCategory> EvaluationTypeCategoryRepo => new EvaluationTypeCategoryRepo(_context);

        public IEvaluationTypeCategoryElementRepo<EvaluationTypeCategoryElement> EvaluationTypeCategoryElementRepo => new EvaluationTypeCategoryElementRepo(_context);

        public IEvaluationTypeElementCategoryRepo<EvaluationTypeElementCategory> EvaluationTypeElementCategoryRepo => new EvaluationTypeElementCategoryRepo(_context);

        public IEvaluationTypeElementCategoryDetailRepo<EvaluationTypeElementCategoryDetail> EvaluationTypeElementCategoryDetailRepo => new EvaluationTypeElementCategoryDetailRepo(_context);

        public IEvaluationTypeEmployeeRepo<EvaluationTypeEmployee> EvaluationTypeEmployeeRepo => new EvaluationTypeEmployeeRepo(_context);

        public IEvaluationTypeEmployeeElementRepo<EvaluationTypeEmployeeElement> EvaluationTypeEmployeeElementRepo => new EvaluationTypeEmployeeElementRepo(_context);

        public IEvaluationTypeEmployeeElementDetailRepo<EvaluationTypeEmployeeElementDetail> EvaluationTypeEmployeeElementDetailRepo => new EvaluationTypeEmployeeElementDetailRepo(_context);

        public IEvaluationTypeEmployeeElementFinalDetailRepo<EvaluationTypeEmployeeElementFinalDetail> EvaluationTypeEmployeeElementFinalDetailRepo => new EvaluationTypeEmployeeElementFinalDetailRepo(_context);

        public IEvaluationTypeSetupRepo<EvaluationTypeSetup> EvaluationTypeSetupRepo => new EvaluationTypeSetupRepo(_context);

        /// <summary>
        /// The supervisor privilege repositories also work on _context, so their changes are staged
        /// with the rest until Commit.
        /// </summary>
        public ISupervisorPrivilegeEmployeeRepo<SupervisorPrivilegeEmployee> SupervisorPrivilegeEmployeeRepo => new SupervisorPrivilegeEmployeeRepo(_context);

        public ISupervisorPrivilegeSectionRepo<SupervisorPrivilegeSection> SupervisorPrivilegeSectionRepo => new SupervisorPrivilegeSectionRepo(_context);

        public IPromotionStatusRepo<PromotionStatus> PromotionStatusRepo => new PromotionStatusRepo(_context);

        /// <summary>
        /// The entity types are written with their full namespace so each property names exactly
        /// the intended type, even though several entity namespaces are imported at the top.
        /// </summary>
        public IGenericRepository<DAL.PMS.Entities.HowToMeasure> HowToMeasureRepository => new GenericRepository<DAL.PMS.Entities.HowToMeasure>(_context);

        public IGenericRepository<DAL.PMS.Entities.TargetValueType> TargetValueTypeRepository => new GenericRepository<DAL.PMS.Entities.TargetValueType>(_context);

        /// <summary>
        /// This property is not generic and is typed to its own interface, like the department,
        /// employee and position repositories above.
        /// </summary>
        public IConfigParametersRepo ConfigParameterRepository => new ConfigParametersRepo(_context);

        /// <summary>
        /// Division, EmployeesExtend, Level and Section come from SharedKernel.Global.Entities and
        /// are exposed only through read repositories. This Section repository is separate from
        /// SectionRepo, which is typed to ISectionRepo.
        /// </summary>
        public IGenericReadRepository<SharedKernel.Global.Entities.Division> DivisionRepository => new GenericReadRepository<SharedKernel.Global.Entities.Division>(_context);

        public IGenericReadRepository<SharedKernel.Global.Entities.EmployeesExtend> EmployeesExtendRepository => new GenericReadRepository<SharedKernel.Global.Entities.EmployeesExtend>(_context);

        public IGenericReadRepository<SharedKernel.Global.Entities.Level> LevelRepository => new GenericReadRepository<SharedKernel.Global.Entities.Level>(_context);

        public IGenericReadRepository<SharedKernel.Global.Entities.Section> SectionRepository => new GenericReadRepository<SharedKernel.Global.Entities.Section>(_context);

        public IGenericAuditRepository<DAL.PMS.Entities.MeasureType> MeasureTypeRepository => new GenericAuditRepository<DAL.PMS.Entities.MeasureType>(_context);

        /// <summary>
        /// The interface uses the short name MeasureCategory while the implementation uses the full
        /// name. Both must resolve to the same type for this property to compile.
        /// </summary>
        public IGenericAuditRepository<MeasureCategory> MeasureCategoryRepository => new GenericAuditRepository<DAL.PMS.Entities.MeasureCategory>(_context);

        public IMeasureSettingRepo<MeasureSetting> MeasureSettingRepo => new MeasureSettingRepo(_context);

        public IMeasureSettingAssignationRepo<MeasureSettingAssignation> MeasureSettingAssignationRepo => new MeasureSettingAssignationRepo(_context);

        /// <summary>
        /// The common performance-system repository is exposed by its interface alone, with no
        /// entity type argument, and is built over _context like the rest.
        /// </summary>
        public IPerformanceSysCommonRepo PerformanceSysCommonRepo => new PerformanceSysCommonRepo(_context);

        public IGenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.MeasureTool> MeasureToolRepository => new GenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.MeasureTool>(_context);

        public IGenericReadRepository<DAL.PMS.Entities.PerformanceSystem.MeasureToolType> MeasureToolTypeRepository => new GenericReadRepository<DAL.PMS.Entities.PerformanceSystem.MeasureToolType>(_context);

        public IGenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.CompanyGoal> CompanyGoalRepository => new GenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.CompanyGoal>(_context);

        public IGenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.GoalType> GoalTypeRepository => new GenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.GoalType>(_context);

        /// <summary>
        /// The objective and KPI element repositories are specific classes. The KPI element user
        /// type link next to them uses a plain generic repository.
        /// </summary>
        public IObjectiveRepo<Objective> ObjectiveRepository => new ObjectiveRepo(_context);

        public IKPIElementRepo<KPIElement> KPIElementRepository => new KPIElementRepo(_context);

        public IGenericRepository<KPIElementUserType> KPIElementUserTypeRepository => new GenericRepository<KPIElementUserType>(_context);

        public IGenericAuditRepository<CompetencyType> CompetencyTypeRepository => new GenericAuditRepository<CompetencyType>(_context);

        public IGenericReadRepository<CompetencyRule> CompetencyRuleRepository => new GenericReadRepository<CompetencyRule>(_context);

        public IGenericAuditRepository<Competency> CompetencyRepository => new GenericAuditRepository<Competency>(_context);

        public IGenericRepository<CompetencyCompetencyType> CompetencyCompetencyTypeRepo => new GenericRepository<CompetencyCompetencyType>(_context);

        public ICompetencyElementRepo<CompetencyElement> CompetencyElementRepo => new CompetencyElementRepo(_context);

        /// <summary>
        /// Evaluation and SubEvaluation are fully qualified in the constructor only. The short
        /// names in the interface types must point to the same PerformanceSystem entities.
        /// </summary>
        public IGenericAuditRepository<Evaluation> EvaluationRepository => new GenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.Evaluation>(_context);
        public IGenericAuditRepository<SubEvaluation> SubEvaluationRepository => new GenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.SubEvaluation>(_context);

        public IGenericReadRepository<CompetencyElementSection> CompetencyElementSectionRepository => new GenericReadRepository<DAL.PMS.Entities.PerformanceSystem.CompetencyElementSection>(_context);

        public IGenericReadRepository<CompetencyElementPosition> CompetencyElementPositionRepository => new GenericReadRepository<DAL.PMS.Entities.PerformanceSystem.CompetencyElementPosition>(_context);

        public IGenericReadRepository<CompetencyElementLevel> CompetencyElementLevelRepository => new GenericReadRepository<DAL.PMS.Entities.PerformanceSystem.CompetencyElementLevel>(_context);

        public IGenericAuditRepository<EvaluationTrack> EvaluationTrackRepository => new GenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.EvaluationTrack>(_context);

        /// <summary>
        /// Evaluation tracks use an audit repository while their details use a plain generic one,
        /// so the two are handled by different repository types inside the same Commit.
        /// </summary>
        public IGenericRepository<EvaluationTrackDetail> EvaluationTrackDetailRepository => new GenericRepository<DAL.PMS.Entities.PerformanceSystem.EvaluationTrackDetail>(_context);

        public IGenericReadRepository<KPICalculationMethod> KPICalculationMethodRepository => new GenericReadRepository<DAL.PMS.Entities.PerformanceSystem.KPICalculationMethod>(_context);

        public IAppraisalSettingRepo<AppraisalSetting> AppraisalSettingRepo => new AppraisalSettingRepo(_context);

        public IGenericRepository<AppraisalSettingDetail> AppraisalSettingDetailRepo => new GenericRepository<DAL.PMS.Entities.PerformanceSystem.AppraisalSettingDetail>(_context);

        public IAppraisalSettingEmployeeRepo<AppraisalSettingEmployee> AppraisalSettingEmployeeRepo => new AppraisalSettingEmployeeRepo(_context);

        public IAppraisalSettingPeriodRepo<AppraisalSettingPeriod> AppraisalSettingPeriodRepo => new AppraisalSettingPeriodRepo(_context);

        public IGenericReadRepository<AppraisalSettingPeriodDetail> AppraisalSettingPeriodDetailRepo => new GenericReadRepository<AppraisalSettingPeriodDetail>(_context);

        public IAppraisalGoalSettingRepo<AppraisalGoalSetting> AppraisalGoalSettingRepo => new AppraisalGoalSettingRepo(_context);

        public IGenericReadRepository<AppraisalGoalSettingDetail> AppraisalGoalSettingDetailRepo => new GenericReadRepository<AppraisalGoalSettingDetail>(_context);

        public IGenericRepository<AppraisalGoalSettingResponsible> AppraisalGoalSettingResponsibleRepo => new GenericRepository<AppraisalGoalSettingResponsible>(_context);

        public IAppraisalGoalObjectiveRepo<AppraisalGoalObjective> AppraisalGoalObjectiveRepo => new AppraisalGoalObjectiveRepo(_context);

        public IGenericRepository<AppraisalGoalObjectiveDetail> AppraisalGoalObjectiveDetailRepo => new GenericRepository<AppraisalGoalObjectiveDetail>(_context);

        public IGenericRepository<AppraisalGoalObjectiveKPI> AppraisalGoalObjectiveKPIRepo => new GenericRepository<AppraisalGoalObjectiveKPI>(_context);

        /// <summary>
        /// This repository serves goal objective detail history, while the current details use the
        /// generic repository just above. Both are on _context, so history rows and detail changes
        /// made in one unit of work are committed together.
        /// </summary>
        public IAppGoalObjectiveDetailHistoryRepo<AppraisalGoalObjectiveDetailHistory> AppGoalObjectiveDetailHistoryRepo => new AppGoalObjectiveDetailHistoryRepo(_context);

        public IAppraisalEmployeeperiodRepo<AppraisalEmployeeperiod> AppraisalEmployeeperiodRepo => new AppraisalEmployeeperiodRepo(_context);

        public IAppraisalEmployeeSubEvaluationRepo<AppraisalEmployeeSubEvaluation> AppraisalEmployeeSubEvaluationRepo => new AppraisalEmployeeSubEvaluationRepo(_context);

        public IAppraisalEmployeeKPIRepo<AppraisalEmployeeKPI> AppraisalEmployeeKPIRepo => new AppraisalEmployeeKPIRepo(_context);

        /// <summary>
        /// The employee evaluation repository is built over _context without an entity type
        /// argument, like the common performance repository.
        /// </summary>
        public IAppEmployeeEvaluationRepo AppEmployeeEvaluationRepo => new AppEmployeeEvaluationRepo(_context);

        public ICompetencySettingRepo<CompetencySetting> CompetencySettingRepo => new CompetencySettingRepo(_context);

        public ICompetencyTypeSettingRepo<CompetencyTypeSetting> CompetencyTypeSettingRepo => new CompetencyTypeSettingRepo(_context);

        public ICompetencyTypeSettingDetailRepo<CompetencyTypeSettingDetail> CompetencyTypeSettingDetailRepo => new CompetencyTypeSettingDetailRepo(_context);

        public IGenericAuditRepository<CompetencySettingAttendance> CompetencySettingAttendanceRepo => new GenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.CompetencySettingAttendance>(_context);

        public ICompetencyManagerEvaluationRepo<CompetencyManagerEvaluation> CompetencyManagerEvaluationRepo => new CompetencyManagerEvaluationRepo(_context);

        /// <summary>
        /// The competency manager lookups are read repositories. The evaluation, element evaluation
        /// and course entries after them use writable generic repositories.
        /// </summary>
        public IGenericReadRepository<CompetencyManagerUser> CompetencyManagerUserRepo => new GenericReadRepository<CompetencyManagerUser>(_context);
        public IGenericReadRepository<AppEvaluationType> AppEvaluationTypeRepo => new GenericReadRepository<AppEvaluationType>(_context);
        public IGenericReadRepository<CompetencyManagerHierarchy> CompetencyManagerHierarchyRepo => new GenericReadRepository<CompetencyManagerHierarchy>(_context);
        public IGenericReadRepository<CompetencyManagerUserEmployee> CompetencyManagerUserEmployeeRepo => new GenericReadRepository<CompetencyManagerUserEmployee>(_context);
        public IGenericRepository<CompetencyTypeEvaluation> CompetencyTypeEvaluationRepo => new GenericRepository<CompetencyTypeEvaluation>(_context);
        public IGenericRepository<CompetencyEvaluation> CompetencyEvaluationRepo => new GenericRepository<CompetencyEvaluation>(_context);
        public IGenericRepository<CompetencyElementEvaluation> CompetencyElementEvaluationRepo => new GenericRepository<CompetencyElementEvaluation>(_context);
        public IGenericRepository<CompetencyEvaluationCourse> CompetencyEvaluationCourseRepo => new GenericRepository<CompetencyEvaluationCourse>(_context);
        /// <summary>
        /// Course is fully qualified so this property names the DAL.PMS.Entities type exactly.
        /// </summary>
        public IGenericReadRepository<DAL.PMS.Entities.Course> CourseRepo => new GenericReadRepository<DAL.PMS.Entities.Course>(_context);
        /// <summary>
        /// Like every property here, this one depends on _context still being set. Reading it after
        /// Dispose builds a repository with a null context.
        /// </summary>
        public ICompetencyApprovalRepo<CompetencyApproval> CompetencyApprovalRepo => new CompetencyApprovalRepo(_context);
    }
}
