/*
 * Gathers the PMS data layer's repositories behind one disposable interface, with a settable
 * LogData and a Commit that returns an int. Callers take repositories from the same unit of work,
 * stage changes through them, and then call Commit. In the shown generic repositories, Add, Edit
 * and Remove only act on the EF Core change tracker, so nothing reaches the database until the
 * context saves. Most repository types belong to one of three shown generic families: read-only,
 * read-write, and read-write that keeps the stored creation fields on edit. The others are
 * specialized interfaces.
 */
using System;
using DAL.PMS.Entities;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.Entities.PerformanceSystem;
using DAL.PMS.IRepositories;
using DAL.PMS.IRepositories.Appraisal;
using DAL.PMS.IRepositories.PerformanceSystem;
using SharedKernel.Global.Entities;

namespace DAL.PMS
{
    public interface IUnitOfWork : IDisposable
    {
        /// <summary>
        /// This is the only settable member; every repository property below is get-only, so a
        /// caller cannot replace a repository on an existing unit of work.
        /// </summary>
        LogData LogData { get; set; }

        /// <summary>
        /// The shown generic repositories' Add, Edit and Remove only mark entities in the change
        /// tracker, so they are staged changes rather than immediate writes.
        /// </summary>
        int Commit();

        IDepartmentRepo DepartmentRepo { get; }
        IEmployeeRepo EmployeeRepo { get; }
        IPositionRepo PositionRepo { get; }
        IPenaltiesListRepo PenaltiesListRepo { get; }
        ISectionRepo SectionRepo { get; }
        ISecurityUserRepo SecurityUserRepo { get; }
        /// <summary>
        /// As GenericReadRepository implements it, the read family offers GetAll, which loads the
        /// whole table into a list, and GetById, which calls Find with the given key object.
        /// </summary>
        IGenericReadRepository<UserType> UserTypeRepository { get; }
        /// <summary>
        /// The read-write family adds Add, Remove and Edit; Edit finds the stored row by its
        /// primary key and copies the incoming entity's scalar values onto it.
        /// </summary>
        IGenericRepository<CalculationMethod> CalculationMethodRepo { get; }
        /// <summary>
        /// Each appraisal repository from here through PromotionStatusRepo takes its entity as a
        /// type argument, so the interface names the entity it serves.
        /// </summary>
        IAppraisalCategoryRepo<AppraisalCategory> AppraisalCategoryRepo { get; }
        IAppraisalCategoryDepartmentRepo<AppraisalCategoryDepartment> AppraisalCategoryDepartmentRepo { get; }
        IAppraisalCategoryTypeRepo<AppraisalCategoryType> AppraisalCategoryTypeRepo { get; }
        IAppraisalElementRepo<AppraisalElement> AppraisalElementRepo { get; }
        IAppraisalElementCategoryRepo<AppraisalElementCategory> AppraisalElementCategoryRepo { get; }
        IAppraisalElementEmployeeRepo<AppraisalElementEmployee> AppraisalElementEmployeeRepo { get; }
        IAppraisalElementGroupRepo<AppraisalElementGroup> AppraisalElementGroupRepo { get; }
        IDepartmentRelationshipRepo<DepartmentRelationship> DepartmentRelationshipRepo { get; }
        ISectionRelationshipRepo<SectionRelationship> SectionRelationshipRepo { get; }
        IAppraisalElementPositionRepo<AppraisalElementPosition> AppraisalElementPositionRepo { get; }
        IAppraisalElementSectionRepo<AppraisalElementSection> AppraisalElementSectionRepo { get; }
        IAppraisalElementLevelRepo<AppraisalElementLevel> AppraisalElementLevelRepo { get; }
        IAppraisallevelRepo<Appraisallevel> AppraisallevelRepo { get; }
        IAttendancePointMissingFingerprintRepo<AttendancePointMissingFingerprint> AttendancePointMissingFingerprintRepo { get; }
        IAttendancePointPenaltyRepo<AttendancePointPenalty> AttendancePointPenaltyRepo { get; }
        IAttendancePointSetupRepo<AttendancePointSetup> AttendancePointSetupRepo { get; }
        IAttendancePointShortAndLateRepo<AttendancePointShortAndLate> AttendancePointShortAndLateRepo { get; }
        IAttendancePointTimePermissionRepo<AttendancePointTimePermission> AttendancePointTimePermissionRepo { get; }
        IAttendancePointVacationRepo<AttendancePointVacation> AttendancePointVacationRepo { get; }
        ICurveRepo<Curve> CurveRepo { get; }
        ICurvedlevelRepo<Curvedlevel> CurvedlevelRepo { get; }
        IDepartmentAppraisalElementRepo<DepartmentAppraisalElement> DepartmentAppraisalElementRepo { get; }
        IDepartmentAppraisalElementDetailRepo<DepartmentAppraisalElementDetail> DepartmentAppraisalElementDetailRepo { get; }
        IDepartmentEvaluationRepo<DepartmentEvaluation> DepartmentEvaluationRepo { get; }
        IDepartmentEvaluationCategoryRepo<DepartmentEvaluationCategory> DepartmentEvaluationCategoryRepo { get; }
        IEmployeeEvaluationRepo<EmployeeEvaluation> EmployeeEvaluationRepo { get; }
        IEmployeeEvaluationCategoryRepo<EmployeeEvaluationCategory> EmployeeEvaluationCategoryRepo { get; }
        IEmployeeEvaluationItemRepo<EmployeeEvaluationItem> EmployeeEvaluationItemRepo { get; }
        IEvaluationPeriodRepo<EvaluationPeriod> EvaluationPeriodRepo { get; }
        IEvaluationPeriodMonthRepo<EvaluationPeriodMonth> EvaluationPeriodMonthRepo { get; }
        IEvaluationRepeatDatesRepo<EvaluationRepeatDates> EvaluationRepeatDatesRepo { get; }
        IEvaluationTypeRepo<EvaluationType> EvaluationTypeRepo { get; }
        IEvaluationTypeAllowedEvaluateRepo<EvaluationTypeAllowedEvaluate> EvaluationTypeAllowedEvaluateRepo { get; }
        IEvaluationTypeCategoryRepo<EvaluationTypeCategory> EvaluationTypeCategoryRepo { get; }
        IEvaluationTypeCategoryElementRepo<EvaluationTypeCategoryElement> EvaluationTypeCategoryElementRepo { get; }
        IEvaluationTypeElementCategoryRepo<EvaluationTypeElementCategory> EvaluationTypeElementCategoryRepo { get; }
        IEvaluationTypeElementCategoryDetailRepo<EvaluationTypeElementCategoryDetail> EvaluationTypeElementCategoryDetailRepo { get; }
        IEvaluationTypeEmployeeRepo<EvaluationTypeEmployee> EvaluationTypeEmployeeRepo { get; }
        IEvaluationTypeEmployeeElementRepo<EvaluationTypeEmployeeElement> EvaluationTypeEmployeeElementRepo { get; }
        IEvaluationTypeEmployeeElementDetailRepo<EvaluationTypeEmployeeElementDetail> EvaluationTypeEmployeeElementDetailRepo { get; }
        IEvaluationTypeEmployeeElementFinalDetailRepo<EvaluationTypeEmployeeElementFinalDetail> EvaluationTypeEmployeeElementFinalDetailRepo { get; }
        IEvaluationTypeSetupRepo<EvaluationTypeSetup> EvaluationTypeSetupRepo { get; }
        ISupervisorPrivilegeEmployeeRepo<SupervisorPrivilegeEmployee> SupervisorPrivilegeEmployeeRepo { get; }
        ISupervisorPrivilegeSectionRepo<SupervisorPrivilegeSection> SupervisorPrivilegeSectionRepo { get; }
        IPromotionStatusRepo<PromotionStatus> PromotionStatusRepo { get; }
        /// <summary>
        /// Fully qualified type names fix which namespace a type comes from, which matters where
        /// more than one imported namespace could hold a type with that name.
        /// </summary>
        IGenericRepository<DAL.PMS.Entities.HowToMeasure> HowToMeasureRepository { get; }
        IGenericRepository<DAL.PMS.Entities.TargetValueType> TargetValueTypeRepository { get; }
        /// <summary>
        /// The shown ConfigParametersRepo implements this interface by reading a single string
        /// value by key through Dapper on its own connection, outside EF tracking.
        /// </summary>
        IConfigParametersRepo ConfigParameterRepository { get; }
        /// <summary>
        /// Division, EmployeesExtend, Level and Section from SharedKernel are exposed only through
        /// the read family.
        /// </summary>
        IGenericReadRepository<SharedKernel.Global.Entities.Division> DivisionRepository { get; }
        IGenericReadRepository<SharedKernel.Global.Entities.EmployeesExtend> EmployeesExtendRepository { get; }
        IGenericReadRepository<SharedKernel.Global.Entities.Level> LevelRepository { get; }
        IGenericReadRepository<SharedKernel.Global.Entities.Section> SectionRepository { get; }
        /// <summary>
        /// The audit family, as GenericAuditRepository implements it, requires an IAudit entity; on
        /// Edit it keeps the stored CreatedBy and CreationDate and overwrites everything else with
        /// the incoming values.
        /// </summary>
        IGenericAuditRepository<DAL.PMS.Entities.MeasureType> MeasureTypeRepository { get; }
        IGenericAuditRepository<MeasureCategory> MeasureCategoryRepository { get; }
        /// <summary>
        /// The shown MeasureSettingAssignationRepo class derives from MeasureSettingRepo and
        /// implements this interface for MeasureSettingAssignation.
        /// </summary>
        IMeasureSettingRepo<MeasureSetting> MeasureSettingRepo { get; }
        IMeasureSettingAssignationRepo<MeasureSettingAssignation> MeasureSettingAssignationRepo { get; }
        /// <summary>
        /// This repository has no type argument and holds cross-cutting lookups such as reports,
        /// security users, email templates and notifications.
        /// </summary>
        IPerformanceSysCommonRepo PerformanceSysCommonRepo { get; }
        IGenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.MeasureTool> MeasureToolRepository { get; }
        IGenericReadRepository<DAL.PMS.Entities.PerformanceSystem.MeasureToolType> MeasureToolTypeRepository { get; }
        IGenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.CompanyGoal> CompanyGoalRepository { get; }
        IGenericAuditRepository<DAL.PMS.Entities.PerformanceSystem.GoalType> GoalTypeRepository { get; }
        /// <summary>
        /// ObjectiveRepository exposes GetAllQueryable and GetAllSearch as two IQueryable sources,
        /// plus GetAll as an IEnumerable.
        /// </summary>
        IObjectiveRepo<Objective> ObjectiveRepository { get; }
        IKPIElementRepo<KPIElement> KPIElementRepository { get; }
        IGenericRepository<KPIElementUserType> KPIElementUserTypeRepository { get; }
        /// <summary>
        /// The competency group uses audit repositories for CompetencyType and Competency, a
        /// read-write repository for the CompetencyCompetencyType link, and read-only access to
        /// CompetencyRule and to the CompetencyElement section, position and level entities.
        /// </summary>
        IGenericAuditRepository<CompetencyType> CompetencyTypeRepository { get; }
        IGenericReadRepository<CompetencyRule> CompetencyRuleRepository { get; }
        IGenericAuditRepository<Competency> CompetencyRepository { get; }
        IGenericRepository<CompetencyCompetencyType> CompetencyCompetencyTypeRepo { get; }
        ICompetencyElementRepo<CompetencyElement> CompetencyElementRepo { get; }
        IGenericAuditRepository<Evaluation> EvaluationRepository { get; }
        IGenericAuditRepository<SubEvaluation> SubEvaluationRepository { get; }
        IGenericReadRepository<CompetencyElementSection> CompetencyElementSectionRepository { get; }
        IGenericReadRepository<CompetencyElementPosition> CompetencyElementPositionRepository { get; }
        IGenericReadRepository<CompetencyElementLevel> CompetencyElementLevelRepository { get; }
        /// <summary>
        /// EvaluationTrack uses audit editing while EvaluationTrackDetail uses the plain read-write
        /// family, so on Edit only the track keeps its stored creation fields.
        /// </summary>
        IGenericAuditRepository<EvaluationTrack> EvaluationTrackRepository { get; }
        IGenericRepository<EvaluationTrackDetail> EvaluationTrackDetailRepository { get; }
        IGenericReadRepository<KPICalculationMethod> KPICalculationMethodRepository { get; }
        /// <summary>
        /// The appraisal setting group pairs specialized repositories for settings, employees,
        /// periods, goal settings and goal objectives with read-write or read-only repositories for
        /// their detail rows.
        /// </summary>
        IAppraisalSettingRepo<AppraisalSetting> AppraisalSettingRepo { get; }
        IGenericRepository<AppraisalSettingDetail> AppraisalSettingDetailRepo { get; }
        IAppraisalSettingEmployeeRepo<AppraisalSettingEmployee> AppraisalSettingEmployeeRepo { get; }
        IAppraisalSettingPeriodRepo<AppraisalSettingPeriod> AppraisalSettingPeriodRepo { get; }
        /// <summary>
        /// Period detail and goal setting detail rows are exposed here only through the read
        /// family.
        /// </summary>
        IGenericReadRepository<AppraisalSettingPeriodDetail> AppraisalSettingPeriodDetailRepo { get; }
        IAppraisalGoalSettingRepo<AppraisalGoalSetting> AppraisalGoalSettingRepo { get; }
        IGenericReadRepository<AppraisalGoalSettingDetail> AppraisalGoalSettingDetailRepo { get; }
        IGenericRepository<AppraisalGoalSettingResponsible> AppraisalGoalSettingResponsibleRepo { get; }
        IAppraisalGoalObjectiveRepo<AppraisalGoalObjective> AppraisalGoalObjectiveRepo { get; }
        IGenericRepository<AppraisalGoalObjectiveDetail> AppraisalGoalObjectiveDetailRepo { get; }
        IGenericRepository<AppraisalGoalObjectiveKPI> AppraisalGoalObjectiveKPIRepo { get; }
        IAppGoalObjectiveDetailHistoryRepo<AppraisalGoalObjectiveDetailHistory> AppGoalObjectiveDetailHistoryRepo { get; }
        IAppraisalEmployeeperiodRepo<AppraisalEmployeeperiod> AppraisalEmployeeperiodRepo { get; }
        IAppraisalEmployeeSubEvaluationRepo<AppraisalEmployeeSubEvaluation> AppraisalEmployeeSubEvaluationRepo { get; }
        IAppraisalEmployeeKPIRepo<AppraisalEmployeeKPI> AppraisalEmployeeKPIRepo { get; }
        /// <summary>
        /// Like the department, employee and configuration repositories above, this one is declared
        /// without a type argument.
        /// </summary>
        IAppEmployeeEvaluationRepo AppEmployeeEvaluationRepo { get; }
        ICompetencySettingRepo<CompetencySetting> CompetencySettingRepo { get; }
        /// <summary>
        /// CompetencyTypeSettingRepo has bulk AddRange and RemoveRange;
        /// CompetencyTypeSettingDetailRepo has AddRange but no RemoveRange, and adds a lookup from
        /// a setting detail code to an appraisal setting detail code.
        /// </summary>
        ICompetencyTypeSettingRepo<CompetencyTypeSetting> CompetencyTypeSettingRepo { get; }
        ICompetencyTypeSettingDetailRepo<CompetencyTypeSettingDetail> CompetencyTypeSettingDetailRepo { get; }
        /// <summary>
        /// CompetencySettingAttendance uses the audit family, so its stored creation fields are
        /// kept on Edit.
        /// </summary>
        IGenericAuditRepository<CompetencySettingAttendance> CompetencySettingAttendanceRepo { get; }
        ICompetencyManagerEvaluationRepo<CompetencyManagerEvaluation> CompetencyManagerEvaluationRepo { get; }
        /// <summary>
        /// Manager users, the manager hierarchy, user-employee links and app evaluation types are
        /// read-only here, while competency, competency type and element evaluations and evaluation
        /// courses use the read-write family.
        /// </summary>
        IGenericReadRepository<CompetencyManagerUser> CompetencyManagerUserRepo { get; }
        IGenericReadRepository<AppEvaluationType> AppEvaluationTypeRepo { get; }
        IGenericReadRepository<CompetencyManagerHierarchy> CompetencyManagerHierarchyRepo { get; }
        IGenericReadRepository<CompetencyManagerUserEmployee> CompetencyManagerUserEmployeeRepo { get; }
        IGenericRepository<CompetencyTypeEvaluation> CompetencyTypeEvaluationRepo { get; }
        IGenericRepository<CompetencyEvaluation> CompetencyEvaluationRepo { get; }
        IGenericRepository<CompetencyElementEvaluation> CompetencyElementEvaluationRepo { get; }
        IGenericRepository<CompetencyEvaluationCourse> CompetencyEvaluationCourseRepo { get; }
        IGenericReadRepository<DAL.PMS.Entities.Course> CourseRepo { get; }
        ICompetencyApprovalRepo<CompetencyApproval> CompetencyApprovalRepo { get; }
    }
}
