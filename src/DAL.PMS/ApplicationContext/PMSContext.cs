/*
 * Maps the performance-system entities to the database with EF Core, mostly through rules applied
 * in OnModelCreating rather than setup for each entity. The DbSet properties name the main tables.
 * OnModelCreating first declares the two owned audit types, then adds more public classes from the
 * entity namespaces. It then gives every entity a key named after its class plus "Code" unless a
 * small table overrides it, places each in the PMS or dbo schema, and rebinds convention-found
 * foreign keys to the dependent's property named like the principal key. Lazy-loading proxies are
 * switched on for every instance, so navigations load on first access.
 */
using DAL.PMS.Entities;
using DAL.PMS.Entities.Appraisal;
using DAL.PMS.Entities.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.PMS.ApplicationContext
{
    /// <summary>
    /// Built from options the caller supplies, as the example does with UseSqlite; OnConfiguring
    /// then adds the proxies on top of them.
    /// </summary>
    public class PMSContext : DbContext
    {
        public PMSContext(DbContextOptions<PMSContext> options) : base(options)
        {
        }

        /// <summary>
        /// EF Core names each table after its DbSet property, so singular names such as
        /// AppraisalElementGroup, SecurityUser or SystemMenu map to singular tables, and renaming a
        /// property changes the table it reads.
        /// </summary>
        public DbSet<AppEvaluationType> AppEvaluationTypes { get; set; }
        public DbSet<AppraisalCategory> AppraisalCategories { get; set; }
        public DbSet<AppraisalCategoryDepartment> AppraisalCategoryDepartments { get; set; }
        public DbSet<AppraisalCategoryType> AppraisalCategoryTypes { get; set; }
        public DbSet<CompetencySettingAttendance> AppraisalCompetencyAttendanceSettings { get; set; }
        public DbSet<CompetencySetting> AppraisalCompetencySettings { get; set; }
        public DbSet<CompetencyTypeSettingDetail> AppraisalCompetencyTypeSettingDetails { get; set; }
        public DbSet<CompetencyTypeSetting> AppraisalCompetencyTypeSettings { get; set; }
        public DbSet<AppraisalElementCategory> AppraisalElementCategories { get; set; }
        public DbSet<AppraisalElementEmployee> AppraisalElementEmployees { get; set; }
        public DbSet<AppraisalElementGroup> AppraisalElementGroup { get; set; }
        public DbSet<AppraisalElementLevel> AppraisalElementLevels { get; set; }
        public DbSet<AppraisalElementPosition> AppraisalElementPositions { get; set; }
        public DbSet<AppraisalElementSection> AppraisalElementSections { get; set; }
        public DbSet<AppraisalElement> AppraisalElements { get; set; }
        public DbSet<AppraisalEmployeeKPI> AppraisalEmployeeKPIs { get; set; }
        public DbSet<AppraisalEmployeeSubEvaluation> AppraisalEmployeeSubEvaluations { get; set; }
        public DbSet<AppraisalEmployeeperiod> AppraisalEmployeeperiods { get; set; }
        public DbSet<AppraisalGoalObjectiveDetailHistory> AppraisalGoalObjectiveDetailHistories { get; set; }
        public DbSet<AppraisalGoalObjectiveDetail> AppraisalGoalObjectiveDetails { get; set; }
        public DbSet<AppraisalGoalObjective> AppraisalGoalObjectives { get; set; }
        public DbSet<AppraisalGoalSettingDetail> AppraisalGoalSettingDetails { get; set; }
        public DbSet<AppraisalGoalSetting> AppraisalGoalSettings { get; set; }
        public DbSet<AppraisalSettingDetail> AppraisalSettingDetails { get; set; }
        public DbSet<AppraisalSettingEmployee> AppraisalSettingEmployees { get; set; }
        public DbSet<AppraisalSettingPeriodDetail> AppraisalSettingPeriodDetails { get; set; }
        public DbSet<AppraisalSettingPeriod> AppraisalSettingPeriods { get; set; }
        public DbSet<AppraisalSetting> AppraisalSettings { get; set; }
        public DbSet<Appraisallevel> Appraisallevels { get; set; }
        public DbSet<AttendancePointMissingFingerprint> AttendancePointMissingFingerprints { get; set; }
        public DbSet<AttendancePointPenalty> AttendancePointPenalties { get; set; }
        public DbSet<AttendancePointSetup> AttendancePointSetups { get; set; }
        public DbSet<AttendancePointShortAndLate> AttendancePointShortAndLate { get; set; }
        public DbSet<AttendancePointTimePermission> AttendancePointTimePermissions { get; set; }
        public DbSet<AttendancePointVacation> AttendancePointVacations { get; set; }
        public DbSet<CompetencyApprovalSignature> CompetencyApprovalSignatures { get; set; }
        public DbSet<CompetencyApproval> CompetencyApprovals { get; set; }
        public DbSet<CompetencyElementCompetency> CompetencyElementCompetencies { get; set; }
        public DbSet<CompetencyElementLevel> CompetencyElementLevels { get; set; }
        public DbSet<CompetencyElementPosition> CompetencyElementPositions { get; set; }
        public DbSet<CompetencyElementSection> CompetencyElementSections { get; set; }
        public DbSet<CompetencyElement> CompetencyElements { get; set; }
        public DbSet<CompetencyManagerEvaluation> CompetencyManagerEvaluations { get; set; }
        public DbSet<CompetencyManagerHierarchy> CompetencyManagerHierarchies { get; set; }
        public DbSet<CompetencyManagerUserEmployee> CompetencyManagerUserEmployees { get; set; }
        public DbSet<CompetencyManagerUser> CompetencyManagerUsers { get; set; }
        public DbSet<Curvedlevel> Curvedlevels { get; set; }
        public DbSet<Curve> Curves { get; set; }
        public DbSet<DepartmentAppraisalElementDetail> DepartmentAppraisalElementDetails { get; set; }
        public DbSet<DepartmentAppraisalElement> DepartmentAppraisalElements { get; set; }
        public DbSet<DepartmentEvaluationCategory> DepartmentEvaluationCategories { get; set; }
        public DbSet<DepartmentEvaluation> DepartmentEvaluations { get; set; }
        public DbSet<DepartmentRelationship> DepartmentRelationships { get; set; }
        public DbSet<Division> Divisions { get; set; }
        public DbSet<EmployeeEvaluationCategory> EmployeeEvaluationCategories { get; set; }
        public DbSet<EmployeeEvaluationItem> EmployeeEvaluationItems { get; set; }
        public DbSet<EmployeeEvaluation> EmployeeEvaluations { get; set; }
        public DbSet<Employee> Employees { get; set; }
        public DbSet<EvaluationPeriodMonth> EvaluationPeriodMonths { get; set; }
        public DbSet<EvaluationPeriod> EvaluationPeriods { get; set; }
        public DbSet<EvaluationRepeatDates> EvaluationRepeatDates { get; set; }
        public DbSet<EvaluationTypeAllowedEvaluate> EvaluationTypeAllowedEvaluate { get; set; }
        public DbSet<EvaluationTypeCategory> EvaluationTypeCategories { get; set; }
        public DbSet<EvaluationTypeCategoryElement> EvaluationTypeCategoryElements { get; set; }
        public DbSet<EvaluationTypeElementCategoryDetail> EvaluationTypeElementCategoryDetails { get; set; }
        public DbSet<EvaluationTypeElementCategory> EvaluationTypeElementCategorys { get; set; }
        public DbSet<EvaluationTypeEmployeeElementDetail> EvaluationTypeEmployeeElementDetails { get; set; }
        public DbSet<EvaluationTypeEmployeeElementFinalDetail> EvaluationTypeEmployeeElementFinalDetails { get; set; }
        public DbSet<EvaluationTypeEmployeeElement> EvaluationTypeEmployeeElements { get; set; }
        public DbSet<EvaluationTypeEmployee> EvaluationTypeEmployees { get; set; }
        public DbSet<EvaluationTypeSetup> EvaluationTypeSetup { get; set; }
        public DbSet<EvaluationType> EvaluationTypes { get; set; }
        public DbSet<GeneralType> GeneralTypes { get; set; }
        public DbSet<KPIElementDepartment> KPIElementDepartments { get; set; }
        public DbSet<KPIElementUserType> KPIElementUserTypes { get; set; }
        public DbSet<KPIElement> KPIElements { get; set; }
        public DbSet<MeasureSettingAssignationHistory> MeasureSettingAssignationHistory { get; set; }
        public DbSet<MeasureSettingAssignation> MeasureSettingAssignations { get; set; }
        public DbSet<MeasureSettingDepartment> MeasureSettingDepartments { get; set; }
        public DbSet<MeasureSettingDivision> MeasureSettingDivisions { get; set; }
        public DbSet<MeasureSettingEmployee> MeasureSettingEmployees { get; set; }
        public DbSet<MeasureSettingLevel> MeasureSettingLevels { get; set; }
        public DbSet<MeasureSettingPosition> MeasureSettingPositions { get; set; }
        public DbSet<MeasureSettingSection> MeasureSettingSections { get; set; }
        public DbSet<MeasureSetting> MeasureSettings { get; set; }
        public DbSet<Notification> Notifications { get; set; }
        public DbSet<ObjectiveDepartment> ObjectiveDepartments { get; set; }
        public DbSet<Objective> Objectives { get; set; }
        public DbSet<Org4> Org4 { get; set; }
        public DbSet<Org5> Org5 { get; set; }
        public DbSet<Org6> Org6 { get; set; }
        public DbSet<Org7> Org7 { get; set; }
        public DbSet<Org8> Org8 { get; set; }
        public DbSet<Org9> Org9 { get; set; }
        public DbSet<PenaltiesList> PenaltiesList { get; set; }
        public DbSet<Project> Projects { get; set; }
        public DbSet<PromotionStatus> PromotionStatus { get; set; }
        public DbSet<SectionRelationship> SectionRelationships { get; set; }
        public DbSet<Section> Sections { get; set; }
        public DbSet<SecurityUser> SecurityUser { get; set; }
        public DbSet<SupervisorPrivilegeEmployee> SupervisorPrivilegeEmployees { get; set; }
        public DbSet<SupervisorPrivilegeSection> SupervisorPrivilegeSections { get; set; }
        public DbSet<SystemMenu> SystemMenu { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Proxies need every navigation to be virtual and every entity class overridable,
            // which is why the entity classes declare their relations virtual; a non-virtual
            // navigation makes model building fail.
            optionsBuilder.UseLazyLoadingProxies();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Declared before the scan below, whose IsOwned check reads these declarations; an
            // owned type is stored as columns of its owner's table, as the Audit properties of
            // AppraisalElementGroup and AppraisalGoalObjective are.
            modelBuilder.Owned<CreateModify>();
            modelBuilder.Owned<Creation>();
            // Picks every public class of this assembly in MeasureSetting's namespace or below it,
            // or exactly in Employee's namespace, so an entity class added there joins the model
            // even without a DbSet; for a type the DbSets already added, Entity returns its
            // existing configuration.
            foreach (var type in GetType().Assembly.GetTypes().Where(t => t.IsClass && t.IsPublic && !modelBuilder.Model.IsOwned(t)
                && (t.Namespace.StartsWith(typeof(MeasureSetting).Namespace) || t.Namespace == typeof(Employee).Namespace)))
                modelBuilder.Entity(type);
            // These three types have no DbSet here, so by convention their tables would take the
            // class name; ToTable gives them plural names instead.
            modelBuilder.Entity<Position>().ToTable("Positions");
            modelBuilder.Entity<Department>().ToTable("Departments");
            modelBuilder.Entity<SubEvaluation>().ToTable("SubEvaluations");

            // Keys that don't follow the class-name-plus-Code rule: EvaluationTypeSetup uses
            // EvaluationTypeCode, and EvaluationRepeatDates uses EvaluationRepeatDateCode,
            // dropping the s.
            var keys = new Dictionary<Type, string>
            {
                [typeof(PenaltiesList)] = "PenaltyCode",
                [typeof(Budget)] = "SerialAuto",
                [typeof(EmployeesExtend)] = "EmployeeExtendCode",
                [typeof(EvaluationRepeatDates)] = "EvaluationRepeatDateCode",
                [typeof(EvaluationTypeEmployeeElementFinalDetail)] = "FinalDetailCode",
                [typeof(EvaluationTypeSetup)] = "EvaluationTypeCode",
                [typeof(CompetencyApprovalSignature)] = "CompetencyApprovalSignCode",
                [typeof(CompetencyManagerEvaluation)] = "CompetencyTypeSettingDetailCode",
            };
            // Copied to a list first because the loop changes the model while walking it; owned
            // types are skipped since they take no key of their own here.
            foreach (var entityType in modelBuilder.Model.GetEntityTypes().Where(t => !t.IsOwned()).ToList())
            {
                // Curve gets CurveCode, PenaltiesList gets PenaltyCode from the table above, and
                // Appraisallevel needs AppraisallevelCode with its lowercase l, so renaming a
                // class changes the key property it expects.
                modelBuilder.Entity(entityType.ClrType).HasKey(keys.GetValueOrDefault(entityType.ClrType, entityType.ClrType.Name + "Code"));
                // Types in Objective's namespace go to the PMS schema and all others to dbo, so
                // moving a class between namespaces moves its table.
                entityType.SetSchema(entityType.ClrType.Namespace == typeof(Objective).Namespace ? "PMS" : "dbo");
            }

            // Runs after the key loop, so each PrincipalKey is the key chosen there; copied to a
            // list because reconfiguring replaces foreign keys during the walk.
            foreach (var foreignKey in modelBuilder.Model.GetEntityTypes().SelectMany(t => t.GetForeignKeys()).ToList())
            {
                // Only the first key property is read, which matches the single-property keys set
                // above.
                var keyName = foreignKey.PrincipalKey.Properties[0].Name;
                var dependent = foreignKey.DeclaringEntityType.ClrType;
                // Skips foreign keys of owned types, ones already on the property named like the
                // principal key, and dependents that have no such property; these keep what
                // convention gave them.
                if (foreignKey.DeclaringEntityType.IsOwned() || foreignKey.Properties[0].Name == keyName || dependent.GetProperty(keyName) == null)
                    continue;
                // Rebuilds the relationship with the same navigations on both sides but on the
                // dependent's property named like the principal key; for example,
                // AppraisalCategoryType rows join AppraisalCategory through their
                // AppraisalCategoryCode.
                modelBuilder.Entity(dependent).HasOne(foreignKey.PrincipalEntityType.ClrType, foreignKey.DependentToPrincipal?.Name)
                    .WithMany(foreignKey.PrincipalToDependent?.Name).HasForeignKey(keyName);
            }

            // Shared-key one-to-one: EmployeesExtend's primary key EmployeeExtendCode is also its
            // foreign key to Employee, so employee 2's extension row gets EmployeeExtendCode 2,
            // and WithOne() leaves EmployeesExtend with no navigation back.
            modelBuilder.Entity<Employee>().HasOne(p => p.EmployeesExtend).WithOne().HasForeignKey<EmployeesExtend>(p => p.EmployeeExtendCode);
        }
    }
}
