/*
 * Exercises the PMS unit of work and its repositories end to end, with a new TestDatabase per
 * test: each test seeds rows, writes through one unit of work, commits, and then reads back
 * through a new unit of work or a bare context so assertions see stored rows rather than objects
 * still in memory. Helpers build entities with fixed numbers picked so that one tuple assertion
 * checks several fields at once, and expected codes rely on generated keys starting at 1 in
 * insertion order. The last part of one test points a context at a database that cannot be opened.
 */
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities;
using DAL.PMS.Entities.PerformanceSystem;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using Xunit;

namespace DAL.PMS.Tests
{
    public class AppraisalFlowTests
    {
        /// <summary>
        /// The creator code equals the day, so checking CreatedBy and CreationDate.Day together
        /// shows both came from one Audit call; Audit(2) gives creator 2 on day 2 of January.
        /// </summary>
        private static CreateModify Audit(int day)
        {
            return new CreateModify { CreatedBy = day, CreationDate = new DateTime(2026, 1, day) };
        }

        /// <summary>
        /// Builds a list from its arguments so child collections and code lists can be written
        /// inline.
        /// </summary>
        private static List<T> L<T>(params T[] items)
        {
            return new List<T>(items);
        }

        /// <summary>
        /// Arabic_Name is the name with Ar in front, which lets language tests tell the two outputs
        /// apart: Sub(5, "Five") gives ArFive.
        /// </summary>
        private static SubEvaluation Sub(int code, string name)
        {
            return new SubEvaluation { SubEvaluationCode = code, Name = name, Arabic_Name = "Ar" + name };
        }

        /// <summary>
        /// Employee 1 is placed fully in D1 and S1 with direct manager 2 and second manager 42;
        /// employee 2 is in D2, which is not seeded, so D1 filters skip it; employee 3 has direct
        /// manager 1, for whom no SecurityUser exists. The only SecurityUser is linked to employee
        /// 2 and supplies the Boss manager names. Division, location, department and section
        /// managers are distinct numbers that the manager lookup test maps back to user types.
        /// </summary>
        private static void SeedEmployees(TestDatabase db)
        {
            db.Seed(new Division { DivisionCode = "V1", Arabic_Name = "ArDiv", ManagerCode = 17 }, new Location { LocationCode = 1, ManagerCode = 18 },
                new Department { DepartmentCode = "D1", Name = "Sales", Arabic_Name = "ArSales", DivisionCode = "V1", ManagerCode = 16 },
                new Section { SectionCode = "S1", Arabic_Name = "ArNorth", DepartmentCode = "D1", ManagerCode = 2, ManagerCode2 = 41 }, new Section { SectionCode = "S2", DepartmentCode = "D1", ManagerCode = 1 },
                new Position { PositionCode = "P1", Arabic_Name = "ArClerk" },
                new Employee { EmployeeCode = 1, Name = "Ann", Arabic_Name = "ArAnn", DivisionCode = "V1", DepartmentCode = "D1", SectionCode = "S1", PositionCode = "P1", EmployeesExtend = new EmployeesExtend { ManagerCode = 2, ManagerCode2 = 42 },
                    LocationCode = 1, Org4Code = "O", Org5Code = "O", Org6Code = "O", Org7Code = "O", Org8Code = "O", Org9Code = "O", GeneralTypeCode = 1, ProjectCode = 1 },
                new Employee { EmployeeCode = 2, DivisionCode = "V1", DepartmentCode = "D2", SectionCode = "S2" },
                new Employee { EmployeeCode = 3, Name = "Cid", Arabic_Name = "ArCid", DivisionCode = "V1", DepartmentCode = "D1", SectionCode = "S2", PositionCode = "P1", EmployeesExtend = new EmployeesExtend { ManagerCode = 1, ManagerCode2 = 2 } },
                new SecurityUser { Name = "Boss", Arabic_Name = "ArBoss", EmployeeCode = 2 });
        }

        [Fact]
        public void ObjectivesAndKPIElements()
        {
            var db = new TestDatabase();
            using (var uow = db.NewUnitOfWork())
            {
                // The insert gives objective 1 with department rows 1 and 2, and KPI element 1
                // with department row 1 and user-type rows 1 and 2.
                uow.ObjectiveRepository.Add(new Objective { Audit = Audit(1), ObjectiveDepartments = L(new ObjectiveDepartment(), new ObjectiveDepartment()) });
                uow.KPIElementRepository.Add(new KPIElement { Audit = Audit(1), KPIElementDepartments = L(new KPIElementDepartment()), KPIElementUserType = L(new KPIElementUserType(), new KPIElementUserType()) });
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                // Edit passes Audit(2) and new child lists whose rows have no codes of their own;
                // the reads below show the creation audit kept and the old children replaced by
                // newly numbered rows.
                uow.ObjectiveRepository.Edit(new Objective { ObjectiveCode = 1, Audit = Audit(2), ObjectiveDepartments = L(new ObjectiveDepartment { ObjectiveCode = 1 }) });
                uow.KPIElementRepository.Edit(new KPIElement { KPIElementCode = 1, Audit = Audit(2), KPIElementDepartments = L(new KPIElementDepartment { KPIElementCode = 1 }, new KPIElementDepartment { KPIElementCode = 1 }), KPIElementUserType = L(new KPIElementUserType { KPIElementCode = 1 }) });
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                var objective = uow.ObjectiveRepository.GetById(1);
                var element = uow.KPIElementRepository.GetById(1);
                // Creator 1 on day 1 shows Edit did not copy Audit(2) into the creation fields.
                Assert.Equal((1, 1, 1, 1), (objective.Audit.CreatedBy, objective.Audit.CreationDate.Day, element.Audit.CreatedBy, element.Audit.CreationDate.Day));
                // Department rows 1 and 2 are gone; the one left is code 3, the next number after
                // them.
                Assert.Equal(3, Assert.Single(objective.ObjectiveDepartments).ObjectiveDepartmentCode);
                // The edit's two KPI department rows received codes above 1.
                Assert.Equal(2, element.KPIElementDepartments.Count(d => d.KPIElementDepartmentCode > 1));
                // User-type rows 1 and 2 were replaced by a single row numbered 3.
                Assert.Equal(3, Assert.Single(element.KPIElementUserType).KPIElementUserTypeCode);
                // Removing the two loaded parents is expected to take their child rows with them,
                // as the zero total below checks.
                uow.ObjectiveRepository.Remove(objective);
                uow.KPIElementRepository.Remove(element);
                uow.Commit();
            }

            using (var context = db.NewContext())
            {
                // Summing the five counts checks every parent and child table is empty in one
                // assertion.
                Assert.Equal(0, context.Objectives.Count() + context.ObjectiveDepartments.Count() + context.KPIElements.Count() + context.KPIElementDepartments.Count() + context.KPIElementUserTypes.Count());
            }
        }

        [Fact]
        public void AppraisalSettingsAndEmployeeFilters()
        {
            var db = new TestDatabase();
            SeedEmployees(db);
            db.Seed(new Evaluation { EvaluationCode = 4 }, new EvaluationTrack { EvaluationTrackCode = 1 }, Sub(1, "One"), Sub(2, "Two"), Sub(3, "Three"));
            using (var uow = db.NewUnitOfWork())
            {
                // Setting 1 is created with detail 1 (sub 1, filter f1) and detail 2 (sub 2,
                // filter f2).
                uow.AppraisalSettingRepo.Add(new AppraisalSetting { EvaluationCode = 4, ResponsibleKPIUserId = 5, ResponsibleCompetencyUserId = 6, ApproveEmployeesKPI = true, Audit = Audit(1),
                    AppraisalSettingDetails = L(new AppraisalSettingDetail { SubEvaluationCode = 1, EmployeeFilter = "f1" }, new AppraisalSettingDetail { SubEvaluationCode = 2, EmployeeFilter = "f2" }) });
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                // The edit keeps detail 2 but moves it to sub 3 with track 1, adds a detail
                // without a code that becomes 3, and leaves detail 1 out, so it is deleted;
                // responsible users and the approve flag are not supplied.
                uow.AppraisalSettingRepo.Edit(new AppraisalSetting { AppraisalSettingCode = 1, EvaluationCode = 4, Audit = Audit(2),
                    AppraisalSettingDetails = L(new AppraisalSettingDetail { AppraisalSettingDetailCode = 2, AppraisalSettingCode = 1, SubEvaluationCode = 3, EvaluationTrackCode = 1 }, new AppraisalSettingDetail { AppraisalSettingCode = 1, SubEvaluationCode = 1 }) });
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                var repo = uow.AppraisalSettingRepo;
                var setting = repo.GetDetails(1);
                // The creation audit, responsible users 5 and 6 and the approve flag all survive
                // the edit, and the evaluation code lookup returns 4.
                Assert.Equal((1, 1, 5, 6, true, 4), (setting.Audit.CreatedBy, setting.Audit.CreationDate.Day, setting.ResponsibleKPIUserId, setting.ResponsibleCompetencyUserId, setting.ApproveEmployeesKPI, repo.GetAppraisalSettingEvaluationCode(1)));
                var details = setting.AppraisalSettingDetails.OrderBy(d => d.AppraisalSettingDetailCode).ToList();
                Assert.Equal(new[] { 2, 3 }, details.Select(d => d.AppraisalSettingDetailCode));
                // Detail 2 keeps filter f2 though the edit passed none, and its track navigation
                // now resolves to track 1.
                Assert.Equal(("Three", "f2", 1, "One"), (details[0].SubEvaluation.Name, details[0].EmployeeFilter, details[0].CompetencyTrack.EvaluationTrackCode, details[1].SubEvaluation.Name));
                // The audit update is committed before the responsible-user update; the next read
                // still shows modifier 9, so the audit object passed to the second update does not
                // undo it.
                repo.UpdateAppraisalSettingAudit(1, 9, new DateTime(2026, 3, 1));
                uow.Commit();
                // This update takes all three fields from the passed object: KPI user 7,
                // competency user null and approve false, as the next read asserts.
                repo.UpdateAppraisalSettingUserResponsible(new AppraisalSetting { AppraisalSettingCode = 1, EvaluationCode = 4, ResponsibleKPIUserId = 7, Audit = setting.Audit });
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                var repo = uow.AppraisalSettingRepo;
                var setting = repo.GetById(1);
                Assert.Equal((9, new DateTime(2026, 3, 1), 7, (int?)null, false), (setting.Audit.ModifiedBy, setting.Audit.ModificationDate, setting.ResponsibleKPIUserId, setting.ResponsibleCompetencyUserId, setting.ApproveEmployeesKPI));
                // Removing setting 1 also clears its details, checked by the zero count at the
                // end.
                repo.Remove(setting);
                uow.Commit();

                // The filter text is appended as an SQL condition; employee 2 is in D2, leaving 1
                // and 3.
                Assert.Equal(new[] { 1, 3 }, repo.GetListEmployeeFilterCode(" and DepartmentCode = 'D1'").OrderBy(c => c));
                var filtered = repo.GetAppraisalSettingEmployeeFilter(" and DepartmentCode = 'D1'", Languages.Arabic).OrderBy(e => e.EmployeeCode).ToList();
                Assert.Equal(new[] { "ArAnn", "ArCid" }, filtered.Select(e => e.EmployeeName));
                // Employee 1's direct manager 2 is the SecurityUser's employee, giving ArBoss;
                // employee 3's manager 1 has no SecurityUser, and the name comes back as an empty
                // string rather than null.
                Assert.Equal(("ArSales", "ArNorth", "ArClerk", "ArDiv", "ArBoss", ""), (filtered[0].DepartmentName, filtered[0].SectionName, filtered[0].PositionName, filtered[0].DivisionName, filtered[0].DirectManagerName, filtered[1].DirectManagerName));
                // The out-filter query returns employees not in the given list: of 1, 2 and 3 only
                // 2 remains.
                Assert.Equal(2, Assert.Single(repo.GetListEmployeeOutFilter(L(1, 3), Languages.English)).EmployeeCode);
                var info = Assert.Single(repo.GetAppraisalSettingEmployeeInfo(L(1), Languages.English));
                // English mode returns the plain Name fields, and the manager code for employee 1
                // is 2.
                Assert.Equal(("Ann", "Sales", "Boss", 2), (info.EmployeeName, info.DepartmentName, info.DirectManagerName, info.ManagerCode));
            }

            using (var context = db.NewContext())
            {
                Assert.Equal(0, context.AppraisalSettings.Count() + context.AppraisalSettingDetails.Count());
            }
        }

        /// <summary>
        /// Defaults: subject to evaluation 1 and not from outside the filter.
        /// </summary>
        private static AppraisalSettingEmployee SettingEmployee(int setting, int employee, int sub, int subject = 1, bool outFilter = false)
        {
            return new AppraisalSettingEmployee { AppraisalSettingCode = setting, EmployeeCode = employee, SubEvaluationCode = sub, SubjectToEvaluate = subject, IsOutFilter = outFilter };
        }

        /// <summary>
        /// Each period gets creator 1 on day 1 and an Arabic name of Ar plus the name.
        /// </summary>
        private static AppraisalSettingPeriod Period(int setting, string name, params AppraisalSettingPeriodDetail[] details)
        {
            return new AppraisalSettingPeriod { AppraisalSettingCode = setting, Name = name, Arabic_Name = "Ar" + name, Audit = Audit(1), AppraisalSettingPeriodDetails = L(details) };
        }

        /// <summary>
        /// kpiDates sets both KPI dates to the same day, otherwise both stay null; period 0 is the
        /// default for details added together with a new period.
        /// </summary>
        private static AppraisalSettingPeriodDetail PeriodDetail(int sub, bool kpiDates, int period = 0)
        {
            var date = kpiDates ? new DateTime(2026, 1, 1) : (DateTime?)null;
            return new AppraisalSettingPeriodDetail { AppraisalSettingPeriodCode = period, SubEvaluationCode = sub, KPIFromDate = date, KPIToDate = date };
        }

        [Fact]
        public void AppraisalSettingEmployeesAndPeriods()
        {
            var db = new TestDatabase();
            db.Seed(Sub(1, "One"), Sub(2, "Two"));
            using (var uow = db.NewUnitOfWork())
            {
                var periods = uow.AppraisalSettingPeriodRepo;
                // Settings 1 and 2 each start with employee 8 on sub 1; periods P1, P2 and P3 get
                // codes 1, 2 and 3, with P1 holding a sub 1 detail with KPI dates and a sub 2
                // detail without.
                uow.AppraisalSettingEmployeeRepo.Save(1, L(SettingEmployee(1, 8, 1)));
                uow.AppraisalSettingEmployeeRepo.Save(2, L(SettingEmployee(2, 8, 1)));
                periods.Add(Period(1, "P1", PeriodDetail(1, true), PeriodDetail(2, false)));
                periods.Add(Period(1, "P2", PeriodDetail(1, true)));
                periods.Add(Period(2, "P3", PeriodDetail(1, true)));
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                // Saving setting 1 again replaces its employee 8 row while setting 2's row stays,
                // giving 4 + 1 = 5 rows at the end; employee 2 is from outside the filter,
                // employee 3 has SubjectToEvaluate 0 and employee 4 is on sub 2.
                uow.AppraisalSettingEmployeeRepo.Save(1, L(SettingEmployee(1, 1, 1), SettingEmployee(1, 2, 1, 1, true), SettingEmployee(1, 3, 1, 0), SettingEmployee(1, 4, 2)));
                // Period 1 is renamed P1b, its two details replaced by one sub 2 detail with KPI
                // dates, and given Audit(2).
                var edited = Period(1, "P1b", PeriodDetail(2, true, 1));
                edited.AppraisalSettingPeriodCode = 1;
                edited.Audit = Audit(2);
                uow.AppraisalSettingPeriodRepo.Edit(edited);
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                var employees = uow.AppraisalSettingEmployeeRepo;
                // Ordered by employee code the subs read One for employees 1, 2 and 3 and Two for
                // 4; employee 8 no longer appears.
                Assert.Equal(new[] { "One", "One", "One", "Two" }, employees.GetAppSettingEmpByAppraisalSettingCode(1).OrderBy(e => e.EmployeeCode).Select(e => e.SubEvaluation.Name));
                Assert.Equal(2, Assert.Single(employees.GetAppSettingEmpIsOutFilter(1)).EmployeeCode);
                Assert.Equal(new[] { 2 }, employees.GetListAppSettingEmpCodeSavedFromOutFilter(1));
                // Employee 3 is left out because its SubjectToEvaluate is 0, while out-of-filter
                // employee 2 stays in.
                Assert.Equal(new[] { 1, 2 }, employees.GetEmployeesCodeBySettingCodeAndSubEvaluation(1, 1).OrderBy(c => c));
                // Sub 2 has employee 4 in setting 1 but nobody in setting 2.
                Assert.Equal((2, true, false), (employees.GetEmployeesBySettingCodeAndSubEvaluation(1, 1).Count, employees.CheckAppraisalSettingSubHaveEmployees(1, 2), employees.CheckAppraisalSettingSubHaveEmployees(2, 2)));

                var periods = uow.AppraisalSettingPeriodRepo;
                Assert.Equal(new[] { "P1b", "P2" }, periods.GetAppraisalSettingPeriodGrid(1).OrderBy(p => p.AppraisalSettingPeriodCode).Select(p => p.Name));
                var period = periods.GetDetails(1);
                // The creation audit stays at day 1 despite Audit(2), and only the edit's sub 2
                // detail is left.
                Assert.Equal((1, 1, "Two"), (period.Audit.CreatedBy, period.Audit.CreationDate.Day, Assert.Single(period.AppraisalSettingPeriodDetails).SubEvaluation.Name));
                // Arguments read as sub then setting: sub 1 in setting 1 now appears only in
                // period 2, since period 1 kept only its sub 2 detail, and sub 2 in setting 1
                // appears only in period 1.
                Assert.Equal(new[] { 2 }, periods.GetPeriodCodesHaveValidSubEvaluation(1, 1));
                Assert.Equal(new[] { 1 }, periods.GetPeriodCodesHaveValidSubEvaluation(2, 1));
                // Removing period 1 deletes its detail as well: periods 2 and 3 remain with one
                // detail each, two in all.
                periods.Remove(periods.GetById(1));
                uow.Commit();
            }

            using (var context = db.NewContext())
            {
                Assert.Equal(5, context.AppraisalSettingEmployees.Count());
                Assert.Equal(new[] { 2, 3 }, context.AppraisalSettingPeriods.Select(p => p.AppraisalSettingPeriodCode).OrderBy(c => c));
                Assert.Equal(2, context.AppraisalSettingPeriodDetails.Count());
            }
        }

        [Fact]
        public void GoalSettingsObjectivesAndHistory()
        {
            var db = new TestDatabase();
            // The seeded setting, goal type, measure tool and company goal each take code 1, which
            // the goal setting below refers to.
            db.Seed(new AppraisalSetting { Evaluation = new Evaluation { EvaluationCode = 4 } },
                new GoalType(), new MeasureTool(), new CompanyGoal());
            var date = new DateTime(2026, 4, 1);
            using (var uow = db.NewUnitOfWork())
            {
                uow.AppraisalGoalSettingRepo.Add(new AppraisalGoalSetting { AppraisalSettingCode = 1, Audit = Audit(1), AppraisalGoalSettingDetails = L(new AppraisalGoalSettingDetail { EvaluationCode = 4, GoalTypeCode = 1, MeasureToolCode = 1, CompanyGoalCode = 1 }) });
                // The goal setting is committed on its own so goal detail 1 is saved before the
                // objective that refers to it is added.
                uow.Commit();
                uow.AppraisalGoalObjectiveRepo.Add(new AppraisalGoalObjective { AppraisalGoalSettingDetailCode = 1, Audit = Audit(1), AppraisalGoalObjectiveDetails = L(new AppraisalGoalObjectiveDetail(), new AppraisalGoalObjectiveDetail()) });
                // AddRange and Add together store three history rows, counted at the end.
                uow.AppGoalObjectiveDetailHistoryRepo.AddRange(L(new AppraisalGoalObjectiveDetailHistory(), new AppraisalGoalObjectiveDetailHistory()));
                uow.AppGoalObjectiveDetailHistoryRepo.Add(new AppraisalGoalObjectiveDetailHistory());
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                var objectives = uow.AppraisalGoalObjectiveRepo;
                // These targeted updates give goal setting 1 and objective 1 modifier 9 and the
                // date, mark both sent, record manager user 12 on the objective, and set its
                // approval value to 2 with an approval date.
                uow.AppraisalGoalSettingRepo.UpdateAppraisalGoalSettingAudit(1, 9, date);
                uow.AppraisalGoalSettingRepo.UpdateAppraisalGoalSettingIsSent(1);
                objectives.UpdateAppraisalGoalObjectiveAudit(1, 9, date);
                objectives.UpdateAppraisalGoalObjectiveIsSent(1, 12);
                objectives.UpdateAppraisalGoalObjectiveMangerUserApproved(1, 2, date);
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                var goals = uow.AppraisalGoalSettingRepo;
                var setting = goals.GetDetails(1);
                Assert.Equal((true, 9, date, 4), (setting.IsSent, setting.Audit.ModifiedBy, setting.Audit.ModificationDate, setting.AppraisalSetting.Evaluation.EvaluationCode));
                var detail = Assert.Single(setting.AppraisalGoalSettingDetails);
                Assert.All(new object[] { detail.GoalType, detail.MeasureTool, detail.CompanyGoal }, Assert.NotNull);
                // Goal detail 1 maps back to goal setting 1 and evaluation 4; appraisal setting 1
                // is used by a goal and setting 2 is not.
                Assert.Equal((1, 4, true, false), (goals.GetAppraisalSettingGoalCodeByDetaileCode(1), goals.GetAppSettingEvaluationCodeByGoalDetailCode(1), goals.CheckAppraisalSettingUsedInGoal(1), goals.CheckAppraisalSettingUsedInGoal(2)));

                var objectives = uow.AppraisalGoalObjectiveRepo;
                var objective = objectives.GetDetails(1);
                Assert.Equal((true, 12, (byte)2, date, 9), (objective.IsSent, objective.MangerUserCode, objective.MangerUserApproved, objective.ApprovedDate, objective.Audit.ModifiedBy));
                // Objective detail 2, the second of the objective's two details, maps back to
                // objective 1.
                Assert.Equal((1, 2, 1), (objective.AppraisalGoalSettingDetail.AppraisalGoalSettingDetailCode, objective.AppraisalGoalObjectiveDetails.Count, objectives.GetAppraisalGoalObjectiveCodeByDetaileCode(2)));
                // Forwarding records user 11; the not-sent update then clears IsSent and, as the
                // next read shows, the manager approval value too, while the creator stays 1.
                objectives.UpdateForwardStatus(new AppraisalGoalObjective { AppraisalGoalObjectiveCode = 1, AppraisalGoalSettingDetailCode = 1, IsSent = true, ForwardToUserId = 11 });
                objectives.UpdateAppraisalGoalObjectiveNotSent(1);
                uow.Commit();
            }

            using (var uow = db.NewUnitOfWork())
            {
                var objective = uow.AppraisalGoalObjectiveRepo.GetByIdWithoutRelation(1);
                Assert.Equal((11, false, (byte?)null, 1), (uow.AppraisalGoalObjectiveRepo.GetForwardUserId(1), objective.IsSent, objective.MangerUserApproved, objective.Audit.CreatedBy));
                Assert.Equal(3, db.NewContext().AppraisalGoalObjectiveDetailHistories.Count());
            }
        }

        private static AppraisalEmployeeperiod EmployeePeriod(int code, int setting, int period, int status = 0)
        {
            return new AppraisalEmployeeperiod { AppraisalEmployeeperiodCode = code, AppraisalSettingCode = setting, AppraisalperiodCode = period, Status = status };
        }

        /// <summary>
        /// Codes follow position starting at 1, so each tuple's sub-evaluation code is its index
        /// plus one.
        /// </summary>
        private static object[] SubEvaluations(params (int Period, int Employee, int Sub)[] rows)
        {
            return rows.Select((r, i) => new AppraisalEmployeeSubEvaluation { AppraisalEmployeeSubEvaluationCode = i + 1, AppraisalEmployeeperiodCode = r.Period, EmployeeCode = r.Employee, SubEvaluationCode = r.Sub }).ToArray();
        }

        private static AppraisalEmployeeKPI KPI(int sub, int element, float? result = null)
        {
            // Every KPI points at objective detail 8 with target 10, maximum 12, minimum 5 and
            // weight 0.5; only sub-evaluation, element and result vary.
            return new AppraisalEmployeeKPI { AppraisalEmployeeSubEvaluationCode = sub, KPIElementCode = element, AppraisalGoalObjectiveDetailCode = 8, Target = 10, Maximum = 12, Minimum = 5, Weight = 0.5f, Result = result };
        }

        [Fact]
        public void EmployeePeriodsSubEvaluationsAndKPIs()
        {
            var db = new TestDatabase();
            // Employee periods 1 and 2 belong to setting 1 with period codes 10 and 11; employee
            // period 3 belongs to setting 2.
            db.Seed(EmployeePeriod(1, 1, 10), EmployeePeriod(2, 1, 11), EmployeePeriod(3, 2, 12));
            // Sub-evaluations 1 to 4: employee 1 on sub 5, employee 2 on sub 5, employee 3 on sub
            // 5 under setting 2, and employee 1 on sub 6.
            db.Seed(SubEvaluations((1, 1, 5), (2, 2, 5), (3, 3, 5), (1, 1, 6)));
            db.Seed(KPI(1, 7));
            using (var uow = db.NewUnitOfWork())
            {
                var kpis = uow.AppraisalEmployeeKPIRepo;
                // With KPI 1 seeded on sub-evaluation 1, these take codes 2 to 5; KPI 5 uses
                // element 9.
                kpis.AddRange(L(KPI(2, 7), KPI(3, 7), KPI(4, 7), KPI(1, 9)));
                uow.Commit();
                // Marks the employee periods of setting 1 as sent by user 42 at the current time;
                // employee period 3 is untouched.
                uow.AppraisalEmployeeperiodRepo.UpdateSentToEmployees(1, 42);
                uow.AppraisalEmployeeSubEvaluationRepo.UpdateStatus(L(1, 2), 3);

                // Setting 1, sub 5, element 7 and objective detail 8 select KPIs 1 and 2: KPI 3 is
                // under setting 2, KPI 4 under sub 6 and KPI 5 under element 9.
                var saved = kpis.GetSavedAppraisalEmployeeKPIs(1, 5, 7, 8).OrderBy(k => k.AppraisalEmployeeKPICode).ToList();
                Assert.Equal(new[] { (10, 1, 1, 1), (11, 2, 2, 2) }, saved.Select(k => (k.periodCode, k.EmployeeCode, k.AppraisalEmployeeSubEvaluationCode, k.AppraisalEmployeeperiodCode)));
                Assert.Equal((5, 10f, 12f, 5f, 0.5f), (saved[0].SubEvaluationCode, saved[0].Target, saved[0].Maximum, saved[0].Minimum, saved[0].Weight));
                // Setting 1 with element 7 and detail 8 has rows; the same with detail 9, or
                // setting 3, has none.
                Assert.Equal((true, false, false), (kpis.CheckExistSavedAnyData(1, 7, 8), kpis.CheckExistSavedAnyData(1, 7, 9), kpis.CheckExistSavedAnyData(3, 7, 8)));
                // Only KPI 2's weight changes, to 0.25.
                kpis.UpdateKPIWeight(2, 0.25f);
                var reference = KPI(1, 7, 4);
                reference.AppraisalEmployeeKPICode = 1;
                // The reference update writes result 4 to KPI 1 only, as the results list below
                // shows.
                kpis.UpdateCheckReferenceResult(reference);
                uow.Commit();
            }

            using (var context = db.NewContext())
            {
                var periods = context.AppraisalEmployeeperiods.OrderBy(p => p.AppraisalEmployeeperiodCode).ToList();
                // SentDate must fall within the last five minutes, showing it was stamped with the
                // current time.
                Assert.All(periods.Take(2), p => Assert.True(p.IsSentToEmployee && p.SentBy == 42 && p.SentDate > DateTime.Now.AddMinutes(-5)));
                Assert.False(periods[2].IsSentToEmployee || periods[2].SentBy.HasValue || periods[2].SentDate.HasValue);
                // Sub-evaluations 1 and 2 now have status 3; 3 and 4 keep 0.
                Assert.Equal(new byte[] { 3, 3, 0, 0 }, context.AppraisalEmployeeSubEvaluations.OrderBy(s => s.AppraisalEmployeeSubEvaluationCode).Select(s => s.Status));
                var kpis = context.AppraisalEmployeeKPIs.OrderBy(k => k.AppraisalEmployeeKPICode).ToList();
                Assert.Equal(new float?[] { 0.5f, 0.25f, 0.5f, 0.5f, 0.5f }, kpis.Select(k => k.Weight));
                Assert.Equal(new float?[] { 4, null, null, null, null }, kpis.Select(k => k.Result));
            }

            // A database that cannot be opened: the queries and updates fail to their caller.
            ConnectionManager.BranchConnectionString = $"Data Source={Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "missing.db")}";
            // The data source lies in a newly generated temp folder that is never created, so
            // opening it fails; the same string is set in ConnectionManager and in the context
            // options, so either connection route fails.
            using (var uow = new UnitOfWork(new PMSContext(new DbContextOptionsBuilder<PMSContext>().UseSqlite(ConnectionManager.BranchConnectionString).Options)))
            {
                Assert.Throws<SqliteException>(() => uow.AppraisalEmployeeKPIRepo.GetSavedAppraisalEmployeeKPIs(1, 5, 7, 8));
                Assert.Throws<SqliteException>(() => uow.AppraisalEmployeeperiodRepo.UpdateSentToEmployees(1, 42));
                Assert.Throws<SqliteException>(() => uow.AppraisalEmployeeSubEvaluationRepo.UpdateStatus(L(1, 2), 3));
            }
        }

        /// <summary>
        /// Builds the chain from a manager hierarchy of the given user type through the competency
        /// objects up to a competency setting of the given appraisal setting detail.
        /// </summary>
        private static CompetencyManagerHierarchy Hierarchy(int settingDetail, int userType)
        {
            return new CompetencyManagerHierarchy { UserTypeCode = userType, CompetencyManagerEvaluation = new CompetencyManagerEvaluation { CompetencyTypeSettingDetail = new CompetencyTypeSettingDetail {
                CompetencyTypeSetting = new CompetencyTypeSetting { CompetencySetting = new CompetencySetting { AppraisalSettingDetailCode = settingDetail } } } } };
        }

        /// <summary>
        /// Month 0 leaves both competency dates null; otherwise the range runs from day 1 of that
        /// month to 27 days later, so month 1 covers day 1 to day 28.
        /// </summary>
        private static AppraisalSettingPeriodDetail CompetencyDetail(int settingDetail, int month)
        {
            var from = month > 0 ? new DateTime(2026, month, 1) : (DateTime?)null;
            return new AppraisalSettingPeriodDetail { AppraisalSettingDetailCode = settingDetail, SubEvaluationCode = 5, CompetencyFromDate = from, CompetencyToDate = from?.AddDays(27) };
        }

        [Fact]
        public void ManagerEvaluationView()
        {
            var db = new TestDatabase();
            SeedEmployees(db);
            // Org 4 to 9, general type and project managers are 30 to 37, numbers reused below as
            // the user types that select them. Period 1 (setting 1) has competency details 1, 2
            // and 3 for setting detail 7 (month 1, month 2, no dates); period 2 has detail 4 for
            // setting detail 8. Hierarchies give setting detail 7 user types 1 and 42, and setting
            // detail 8 type 2.
            db.Seed(new Org4 { Org4Code = "O", ManagerCode = 30 }, new Org5 { Org5Code = "O", ManagerCode = 31 }, new Org6 { Org6Code = "O", ManagerCode = 32 }, new Org7 { Org7Code = "O", ManagerCode = 33 }, new Org8 { Org8Code = "O", ManagerCode = 34 }, new Org9 { Org9Code = "O", ManagerCode = 35 },
                new GeneralType { GeneralTypeCode = 1, ManagerCode = 36 }, new Project { ProjectCode = 1, ManagerCode = 37 }, Sub(5, "Five"), Sub(6, "Six"),
                Period(1, "P1", CompetencyDetail(7, 1), CompetencyDetail(7, 2), CompetencyDetail(7, 0)), Period(2, "P2", CompetencyDetail(8, 1)),
                EmployeePeriod(1, 1, 1, 1), EmployeePeriod(2, 1, 1), Hierarchy(7, 1), Hierarchy(7, 42), Hierarchy(8, 2));
            // Sub-evaluations 1 and 2 are employee 1 on subs 5 and 6 in employee period 1; 3 is
            // employee 1 on sub 5 in employee period 2, whose status is 0; 4 is employee 3 in
            // employee period 1.
            db.Seed(SubEvaluations((1, 1, 5), (1, 1, 6), (2, 1, 5), (1, 3, 5)));
            // Sub-evaluation 1 gets four KPIs of which one has a result; sub-evaluations 2, 3 and
            // 4 get one KPI each, all with results.
            db.Seed(KPI(1, 7, 4), KPI(1, 7), KPI(1, 7), KPI(1, 7), KPI(2, 7, 1), KPI(3, 7, 1), KPI(4, 7, 1));

            using (var uow = db.NewUnitOfWork())
            {
                var repo = uow.AppEmployeeEvaluationRepo;
                var arabic = repo.GetAllEmployeeEvaluation(2, 1, Languages.Arabic);
                // Only sub-evaluations 1 and 2 come back; sub-evaluation 1, with one of its four
                // KPIs holding a result, is expected at 25, and sub-evaluation 2, one of one, at
                // 100.
                Assert.Equal(new[] { (1, 1, "ArFive", 25m), (1, 2, "ArSix", 100m) }, arabic.Select(e => (e.EmployeeCode, e.AppraisalEmployeeSubEvaluationCode, e.SubEvaluationName, e.KPIPercentage)).OrderBy(e => e.Item2));
                // Arabic mode takes the Ar names of employee, position, department and period.
                Assert.Equal(("ArAnn", "ArClerk", "ArSales", "ArP1"), (arabic[0].EmployeeName, arabic[0].PositionName, arabic[0].DepartmentName, arabic[0].PeriodName));
                Assert.Equal(new[] { "Five", "Six" }, repo.GetAllEmployeeEvaluation(2, 1, Languages.English).Select(e => e.SubEvaluationName).OrderBy(n => n));
                // The moment falls in the afternoon of day 28, the last day of detail 1's range,
                // and detail 1 is still returned, so the end day counts in full; detail 2 starts a
                // month later and detail 3 has no dates.
                Assert.Equal(new[] { 1 }, repo.GetlistAppraisalSettingPeriodDetail(1, new DateTime(2026, 1, 28, 15, 0, 0)).Select(d => d.AppraisalSettingPeriodDetailCode));
                // Setting detail 7 on day 1 of month 1 matches only detail 1.
                Assert.Equal(new[] { 1 }, repo.GetlistAppraisalSettingDetailPeriod(7, new DateTime(2026, 1, 1)).Select(d => d.AppraisalSettingPeriodDetailCode));
                // User types 1 and 2 both give 2, since employee 1's direct manager and section
                // S1's manager are both 2; every other type returns the seeded manager with its
                // own number, 41 and 42 being the section's and the employee's second managers,
                // and type 99 gives null.
                Assert.Equal(new int?[] { 2, 2, 16, 17, 18, 30, 31, 32, 33, 34, 35, 36, 37, 41, 42, null }, new[] { 1, 2, 16, 17, 18, 30, 31, 32, 33, 34, 35, 36, 37, 41, 42, 99 }.Select(t => repo.GetEmployeeMangerCode(1, t)));
                // Under setting detail 7 the user types are 1 and 42: employee 1's direct manager
                // is 2, employee 3's second manager is 2, and employee 2 has neither, so the user
                // linked to employee 2 gets 1 and 3.
                Assert.Equal(new[] { 1, 3 }, repo.GetlistEmployeesCodeFromHierarchies(new SecurityUser { EmployeeCode = 2 }, 7, L(1, 2, 3)).OrderBy(c => c));
            }
        }
    }
}
