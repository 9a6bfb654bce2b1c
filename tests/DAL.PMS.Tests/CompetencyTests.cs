/*
 * Integration tests that drive the PMS unit of work against a fresh TestDatabase for competency
 * elements, competency settings, manager evaluations, approval signatures and manager-code lookup.
 * Each test works in phases, with one unit of work per phase, so every commit is checked on its
 * own and later reads see only persisted rows. Shared helpers build audit stamps and child
 * collections. Several asserts compare the commit return value, the number of rows written, with
 * totals worked out from the seeded graph. The tests rely on generated keys starting at 1 in each
 * new database, which lets them refer to rows by fixed codes.
 */
using DAL.PMS.Entities;
using DAL.PMS.Entities.PerformanceSystem;
using SharedKernel.Global.Entities;
using SharedKernel.PMS;
using Xunit;

namespace DAL.PMS.Tests
{
    public class CompetencyTests
    {
        /// <summary>
        /// Builds an audit stamp with the creator and a creation date on the given day. Only when a
        /// modifier is passed does it also set a modification date, on the same day of the next
        /// month. So Audit(9, 5, 8) claims creator 9 and modifier 8, while Audit(7, 2) leaves both
        /// modification fields null.
        /// </summary>
        private static CreateModify Audit(int by, int day, int? modifiedBy = null)
        {
            return new CreateModify { CreatedBy = by, CreationDate = new DateTime(2026, 1, day), ModifiedBy = modifiedBy, ModificationDate = modifiedBy == null ? null : new DateTime(2026, 2, day) };
        }

        /// <summary>
        /// Calls the factory once per item, so each of the count entries is a separate instance; a
        /// count of 0 yields an empty list.
        /// </summary>
        private static List<T> Many<T>(int count, Func<T> make)
        {
            return Enumerable.Range(0, count).Select(i => make()).ToList();
        }

        /// <summary>
        /// Builds an element whose four child collections each hold the given number of fresh rows
        /// stamped with the element code; the first test adds it with code 0 and reads it back as
        /// 1.
        /// </summary>
        private static CompetencyElement Element(int code, CreateModify audit, int children)
        {
            return new CompetencyElement
            {
                CompetencyElementCode = code, Audit = audit,
                CompetencyElementCompetencies = Many(children, () => new CompetencyElementCompetency { CompetencyElementCode = code }),
                CompetencyElementSections = Many(children, () => new CompetencyElementSection { CompetencyElementCode = code }),
                CompetencyElementPositions = Many(children, () => new CompetencyElementPosition { CompetencyElementCode = code }),
                CompetencyElementLevels = Many(children, () => new CompetencyElementLevel { CompetencyElementCode = code })
            };
        }

        /// <summary>
        /// Checks that editing an element keeps its original creator and creation date, takes only
        /// the new modifier, and swaps its child rows for the ones supplied, and that removing it
        /// cascades to all four child tables.
        /// </summary>
        [Fact]
        public void CompetencyElementEditKeepsCreationAndReplacesChildrenThenRemoveDeletesAll()
        {
            var db = new TestDatabase();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.CompetencyElementRepo.Add(Element(0, Audit(7, 2), 2));
                // Nine rows: the element plus two children in each of the four tables (1 + 4 × 2).
                Assert.Equal(9, unitOfWork.Commit());
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The edit carries creator 9 and one child per table; the next block expects
                // creator 7 to survive and the original two children per table to be gone.
                unitOfWork.CompetencyElementRepo.Edit(Element(1, Audit(9, 5, 8), 1));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var element = unitOfWork.CompetencyElementRepo.GetById(1);
                Assert.Equal((7, new DateTime(2026, 1, 2), 8), (element.Audit.CreatedBy, element.Audit.CreationDate, element.Audit.ModifiedBy));
                // The replacement children get code 3 in every table, because codes 1 and 2 were
                // taken by the first commit's children.
                Assert.Equal(new[] { 3, 3, 3, 3 }, new[] { element.CompetencyElementCompetencies.Single().CompetencyElementCompetencyCode, element.CompetencyElementSections.Single().CompetencyElementSectionCode,
                    element.CompetencyElementPositions.Single().CompetencyElementPositionCode, element.CompetencyElementLevels.Single().CompetencyElementLevelCode });
                Assert.Equal(3, Assert.Single(unitOfWork.CompetencyElementRepo.GetCompetencyElementSections(1)).CompetencyElementSectionCode);
                unitOfWork.CompetencyElementRepo.Remove(element);
                // Five rows: the element plus its single child in each of the four tables.
                Assert.Equal(5, unitOfWork.Commit());
            }
            // A fresh context counts the tables directly, so any child row left behind by the
            // removal would make the sum non-zero.
            using (var context = db.NewContext())
                Assert.Equal(0, context.CompetencyElements.Count() + context.CompetencyElementCompetencies.Count() + context.CompetencyElementSections.Count() + context.CompetencyElementPositions.Count() + context.CompetencyElementLevels.Count());
        }

        /// <summary>
        /// Covers competency settings with type settings, their details and attendance rows: edits
        /// keep creation data, editing a parent leaves its children alone, and removal cascades.
        /// </summary>
        [Fact]
        public void CompetencySettingsEditTypeSettingsAndRemoveByRule()
        {
            var db = new TestDatabase();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Setting 1 uses the type-value rule with one type setting holding details 1 and
                // 2; setting 2 uses the attendance-value rule with two attendance rows.
                unitOfWork.CompetencySettingRepo.AddRange(new List<CompetencySetting>
                {
                    new CompetencySetting { CompetencyRuleCode = (int)CompetencyRuleCode.TypeValue, AppraisalSettingDetailCode = 40, Audit = Audit(7, 2),
                        CompetencyTypeSettings = Many(1, () => new CompetencyTypeSetting { Audit = Audit(7, 2), CompetencyTypeSettingDetails = Many(2, () => new CompetencyTypeSettingDetail { Audit = Audit(7, 2) }) }) },
                    new CompetencySetting { CompetencyRuleCode = (int)CompetencyRuleCode.AttendanceValue, AppraisalSettingDetailCode = 50, Audit = Audit(7, 2),
                        CompetencySettingAttendances = Many(2, () => new CompetencySettingAttendance { Audit = Audit(7, 2) }) }
                });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The edited setting carries no child collections; the later count check shows its
                // existing type setting and details are kept rather than cleared.
                unitOfWork.CompetencySettingRepo.Edit(new CompetencySetting { CompetencySettingCode = 1, CompetencyRuleCode = (int)CompetencyRuleCode.TypeValue, AppraisalSettingDetailCode = 41, Audit = Audit(9, 5, 8) });
                unitOfWork.CompetencyTypeSettingRepo.Edit(new CompetencyTypeSetting { CompetencyTypeSettingCode = 1, CompetencySettingCode = 1, Audit = Audit(9, 5, 8) });
                // Adds a second type setting to setting 1 with one detail, which becomes detail
                // code 3.
                unitOfWork.CompetencyTypeSettingRepo.AddRange(new List<CompetencyTypeSetting> { new CompetencyTypeSetting { CompetencySettingCode = 1, Audit = Audit(7, 3), CompetencyTypeSettingDetails = Many(1, () => new CompetencyTypeSettingDetail { Audit = Audit(7, 3) }) } });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var setting = unitOfWork.CompetencySettingRepo.GetById(1);
                Assert.Equal((41, 7, 8), (setting.AppraisalSettingDetailCode, setting.Audit.CreatedBy, setting.Audit.ModifiedBy));
                Assert.Equal((7, 8), (unitOfWork.CompetencyTypeSettingRepo.GetById(1).Audit.CreatedBy, unitOfWork.CompetencyTypeSettingRepo.GetById(1).Audit.ModifiedBy));
                // Type setting 1 still has its two original details and type setting 2 has the one
                // just added.
                Assert.Equal(new[] { 2, 1 }, setting.CompetencyTypeSettings.OrderBy(p => p.CompetencyTypeSettingCode).Select(p => p.CompetencyTypeSettingDetails.Count));
                Assert.Equal(2, unitOfWork.CompetencySettingRepo.GetById(2).CompetencySettingAttendances.Count);
                // Detail 3 hangs off type setting 2 of setting 1, so the lookup returns setting
                // 1's value as edited in the previous block, 41 rather than the seeded 40.
                Assert.Equal(41, unitOfWork.CompetencyTypeSettingDetailRepo.GetAppraisalSettingDetailCode(3));
                unitOfWork.CompetencyTypeSettingRepo.Remove(unitOfWork.CompetencyTypeSettingRepo.GetById(2));
                // Two rows: type setting 2 and its single detail.
                Assert.Equal(2, unitOfWork.Commit());
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.CompetencySettingRepo.Remove(unitOfWork.CompetencySettingRepo.GetById(1));
                unitOfWork.CompetencySettingRepo.Remove(unitOfWork.CompetencySettingRepo.GetById(2));
                // Seven rows: setting 1 with its remaining type setting and two details (4), plus
                // setting 2 with its two attendance rows (3).
                Assert.Equal(7, unitOfWork.Commit());
            }
            using (var context = db.NewContext())
                Assert.Equal(0, context.AppraisalCompetencySettings.Count() + context.AppraisalCompetencyTypeSettings.Count() + context.AppraisalCompetencyTypeSettingDetails.Count() + context.AppraisalCompetencyAttendanceSettings.Count());
        }
    
        /// <summary>
        /// Covers a manager evaluation keyed by the type setting detail code, with its hierarchies,
        /// users and user employees: adding, editing, replacing and removing the children while the
        /// evaluation row itself stays.
        /// </summary>
        [Fact]
        public void CompetencyManagerEvaluationWithHierarchiesUsersAndTheirEmployees()
        {
            var db = new TestDatabase();
            // Seeds one setting whose single type setting holds details 5 and 6; only detail 5
            // gets an evaluation, so 6 serves as the unsaved case for CheckSavedById.
            db.Seed(new CompetencySetting { CompetencySettingCode = 1, Audit = Audit(7, 1), CompetencyTypeSettings = Many(1, () => new CompetencyTypeSetting { Audit = Audit(7, 1),
                CompetencyTypeSettingDetails = new List<CompetencyTypeSettingDetail> { new CompetencyTypeSettingDetail { CompetencyTypeSettingDetailCode = 5, Audit = Audit(7, 1) }, new CompetencyTypeSettingDetail { CompetencyTypeSettingDetailCode = 6, Audit = Audit(7, 1) } } }) });
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.CompetencyManagerEvaluationRepo.Add(new CompetencyManagerEvaluation { CompetencyTypeSettingDetailCode = 5, Audit = Audit(7, 2),
                    CompetencyManagerHierarchies = Many(1, () => new CompetencyManagerHierarchy { UserTypeCode = 1 }),
                    CompetencyManagerUsers = Many(1, () => new CompetencyManagerUser { CompetencyManagerUserEmployees = Many(2, () => new CompetencyManagerUserEmployee()) }) });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var repo = unitOfWork.CompetencyManagerEvaluationRepo;
                // Edits the evaluation with creator 9 and modifier 8, and in the same commit adds
                // a user with one employee, a user with no employees and a hierarchy of user type
                // 16.
                repo.Edit(new CompetencyManagerEvaluation { CompetencyTypeSettingDetailCode = 5, Audit = Audit(9, 5, 8) });
                repo.AddCompetencyManagerUser(new CompetencyManagerUser { CompetencyTypeSettingDetailCode = 5, CompetencyManagerUserEmployees = Many(1, () => new CompetencyManagerUserEmployee()) });
                repo.AddRangeCompetencyManagerUser(Many(1, () => new CompetencyManagerUser { CompetencyTypeSettingDetailCode = 5 }));
                repo.AddRangeCompetencyManagerHierarchies(Many(1, () => new CompetencyManagerHierarchy { CompetencyTypeSettingDetailCode = 5, UserTypeCode = 16 }));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var repo = unitOfWork.CompetencyManagerEvaluationRepo;
                var evaluation = repo.GetById(5);
                Assert.Equal((7, 8, 5), (evaluation.Audit.CreatedBy, evaluation.Audit.ModifiedBy, evaluation.CompetencyTypeSettingDetail.CompetencyTypeSettingDetailCode));
                // Two hierarchies (types 1 and 16) and three users: the one from the first commit
                // and the two just added.
                Assert.Equal((2, 3), (evaluation.CompetencyManagerHierarchies.Count, evaluation.CompetencyManagerUsers.Count));
                // Users in code order own two, one and zero employees, matching the order in which
                // they were added.
                Assert.Equal(new[] { 2, 1, 0 }, evaluation.CompetencyManagerUsers.OrderBy(p => p.CompetencyManagerUserCode).Select(p => p.CompetencyManagerUserEmployees.Count));
                Assert.Equal((true, false), (repo.CheckSavedById(5), repo.CheckSavedById(6)));
                // Editing user 1 with one employee replaces its two, so the new row takes employee
                // code 4 after codes 1 to 3 already in use.
                repo.EditCompetencyManagerUser(new CompetencyManagerUser { CompetencyManagerUserCode = 1, CompetencyTypeSettingDetailCode = 5, CompetencyManagerUserEmployees = Many(1, () => new CompetencyManagerUserEmployee { CompetencyManagerUserCode = 1 }) });
                // User 2 is switched to evaluate all employees; the next block expects it to have
                // no employee rows at all even though one is passed here.
                repo.EditCompetencyManagerUser(new CompetencyManagerUser { CompetencyManagerUserCode = 2, CompetencyTypeSettingDetailCode = 5, EvaluateAllEmployee = true, CompetencyManagerUserEmployees = Many(1, () => new CompetencyManagerUserEmployee { CompetencyManagerUserCode = 2 }) });
                repo.RemoveCompetencyManagerUser(repo.GetCompetencyManagerUser(3));
                // Removes only the type 16 hierarchy, leaving the type 1 one.
                repo.RemoveRangeCompetencyManagerHierarchyData(evaluation.CompetencyManagerHierarchies.Where(p => p.UserTypeCode == 16).ToList());
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var repo = unitOfWork.CompetencyManagerEvaluationRepo;
                Assert.Equal(4, Assert.Single(repo.GetCompetencyManagerUserEmployees(1)).CompetencyManagerUserEmployeeCode);
                Assert.Empty(repo.GetCompetencyManagerUserEmployees(2));
                Assert.Equal(new[] { false, true }, repo.GetAllCompetencyManagerUserQueryable().OrderBy(p => p.CompetencyManagerUserCode).Select(p => p.EvaluateAllEmployee));
                Assert.Equal(1, Assert.Single(repo.GetById(5).CompetencyManagerHierarchies).UserTypeCode);
                // RemoveRelatedData clears the evaluation's hierarchies, users and user employees;
                // the final check shows the evaluation row itself is kept.
                repo.RemoveRelatedData(repo.GetById(5));
                unitOfWork.Commit();
            }
            using (var context = db.NewContext())
            {
                Assert.Equal(0, context.CompetencyManagerHierarchies.Count() + context.CompetencyManagerUsers.Count() + context.CompetencyManagerUserEmployees.Count());
                Assert.Single(context.CompetencyManagerEvaluations);
            }
        }

        /// <summary>
        /// Saves one signature in its own unit of work with turn 1. Approved is 1 for a forward
        /// sign and 0 for an inverse one. The signature date's day of month is the user code, so
        /// the approval's modification date can be matched to the signer.
        /// </summary>
        private static void Sign(TestDatabase db, int signCode, int approvalCode, int step, int user, bool isInverse)
        {
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.CompetencyApprovalRepo.SaveCompetencyApprovalSignature(new CompetencyApprovalSignature { CompetencyApprovalSignCode = signCode, CompetencyApprovalCode = approvalCode,
                    StepNumber = step, Turn = 1, Approved = isInverse ? 0 : 1, UserCode = user, SignatureDate = new DateTime(2026, 3, user) }, isInverse);
                unitOfWork.Commit();
            }
        }

        /// <summary>
        /// Reads an approval through a fresh context and returns its status, modifier and
        /// modification date, plus a space-separated "turn/approved" pair for each signature in
        /// step order.
        /// </summary>
        private static (int Status, int? ModifiedBy, DateTime? ModificationDate, string TurnApproved) Approval(TestDatabase db, int code)
        {
            using (var context = db.NewContext())
            {
                var approval = context.CompetencyApprovals.Single(p => p.CompetencyApprovalCode == code);
                var steps = approval.CompetencyApprovalSignatures.OrderBy(p => p.StepNumber).ToList();
                return (approval.Status, approval.Audit.ModifiedBy, approval.Audit.ModificationDate, string.Join(" ", steps.Select(p => $"{p.Turn}/{p.Approved}")));
            }
        }

        /// <summary>
        /// Forward signing on a middle step leaves the approval pending and stamps the signer as
        /// modifier, while signing the last step sets status 1. Inverse signing steps back, and an
        /// inverse sign on step 1 rejects the approval.
        /// </summary>
        [Fact]
        public void ApprovalSignatureForwardApprovesOnLastStepAndBackRejectsFromFirstStep()
        {
            var db = new TestDatabase();
            CompetencyApprovalSignature Step(int step, int turn, int approved) => new CompetencyApprovalSignature { StepNumber = step, Turn = turn, Approved = approved };
            // Seeded signature codes follow insertion order: approval 1 owns signatures 1 to 3 for
            // steps 1 to 3, approval 2 owns 4 and 5 for steps 1 and 2, which is why the Sign calls
            // pass those codes.
            db.Seed(new CompetencyApproval { Audit = Audit(7, 1), CompetencyApprovalSignatures = new List<CompetencyApprovalSignature> { Step(1, 0, 0), Step(2, 1, 0), Step(3, 1, 0) } },
                new CompetencyApproval { Audit = Audit(7, 1), CompetencyApprovalSignatures = new List<CompetencyApprovalSignature> { Step(1, 1, 1), Step(2, 0, 0) } });

            Sign(db, 1, 1, 1, 11, false);
            // After the step 1 sign, step 1 reads 1/1 from the saved signature, step 2 is expected
            // to drop from 1/0 to 0/0 and step 3 stays 1/0. Status stays 0 because a later step
            // remains.
            Assert.Equal((0, 11, new DateTime(2026, 3, 11), "1/1 0/0 1/0"), Approval(db, 1));
            Sign(db, 3, 1, 3, 13, false);
            Assert.Equal((1, 13), (Approval(db, 1).Status, Approval(db, 1).ModifiedBy));

            Sign(db, 5, 2, 2, 15, true);
            // The inverse sign on step 2 leaves it 1/0 and expects step 1 to go from 1/1 to 0/0,
            // with status still 0.
            Assert.Equal((0, 15, new DateTime(2026, 3, 15), "0/0 1/0"), Approval(db, 2));
            Sign(db, 4, 2, 1, 14, true);
            // Signing step 1 inversely leaves no earlier step to return to, so the status becomes
            // Rejected.
            Assert.Equal(((int)ApplicationEnums.CompetencyApprovalType.Rejected, 14), (Approval(db, 2).Status, Approval(db, 2).ModifiedBy));
        }

        /// <summary>
        /// Checks, for each user type, which employee code the approval repo returns as the manager
        /// of employee 1, and that the evaluation repo gives the same code for the types it shares.
        /// </summary>
        [Fact]
        public void EmployeeManagerCodeForEachUserTypeAgreesWithEvaluationRepo()
        {
            var db = new TestDatabase();
            // Gives each division a manager and a block of officer codes at fixed offsets from a
            // base, and each offset equals the user type it answers to. So V1 (base 200) has
            // personal manager 211 and V2 (base 300) has 311.
            Division Division(string code, int manager, int officer) => new Division { DivisionCode = code, ManagerCode = manager, PersonalManagerCode = officer + 11, HRManagerCode = officer + 12, ChiefAccountantCode = officer + 13,
                FinancialControlerCode = officer + 14, GeneralManagerCode = officer + 15, GovernmentRelationsOfficer = officer + 19, DirectorOfHumanResourcesCode = officer + 20 };
            // Every manager code is distinct, so each expected value points to one source. 101 and
            // 141 are the section's two managers, 102 and 142 the employee's extended managers,
            // and 116 and 117 the department and division managers. 118 is the location, 130–135
            // the Org4 to Org9 managers, 136 the general type and 137 the project. 107 and 160 are
            // the employees of the security users with types 7 and 60.
            db.Seed(Division("V1", 117, 200), Division("V2", 110, 300),
                new Department { DepartmentCode = "D1", DivisionCode = "V1", ManagerCode = 116 }, new Department { DepartmentCode = "D2", DivisionCode = "V2", ManagerCode = 109 },
                new Section { SectionCode = "S1", DepartmentCode = "D1", ManagerCode = 101, ManagerCode2 = 141 }, new Section { SectionCode = "S2", DepartmentCode = "D2", ManagerCode = 108 },
                new Location { LocationCode = 4, ManagerCode = 118 }, new GeneralType { GeneralTypeCode = 2, ManagerCode = 136 }, new Project { ProjectCode = 3, ManagerCode = 137 },
                new Org4 { Org4Code = "O", ManagerCode = 130 }, new Org5 { Org5Code = "O", ManagerCode = 131 }, new Org6 { Org6Code = "O", ManagerCode = 132 },
                new Org7 { Org7Code = "O", ManagerCode = 133 }, new Org8 { Org8Code = "O", ManagerCode = 134 }, new Org9 { Org9Code = "O", ManagerCode = 135 },
                new Employee { EmployeeCode = 1, SectionCode = "S1", LocationCode = 4, GeneralTypeCode = 2, ProjectCode = 3, Org4Code = "O", Org5Code = "O", Org6Code = "O", Org7Code = "O", Org8Code = "O", Org9Code = "O",
                    EmployeesExtend = new EmployeesExtend { ManagerCode = 102, ManagerCode2 = 142 } },
                new SecurityUser { SecurityUserCode = 1, UserTypeCode = 7, EmployeeCode = 107 }, new SecurityUser { SecurityUserCode = 2, UserTypeCode = 60, EmployeeCode = 160 });

            // Types 3 and 25 expect the employee's own code 1. Types 8, 9 and 10 pass the other
            // section S2 and expect its section, department and division managers (108, 109, 110)
            // instead of the employee's own.
            var cases = new List<(int Type, string Hierarchy, string OtherSection, int? Expected)>
            {
                (1, "", "", 101), (2, "", "", 102), (3, "", "", 1), (7, "", "", 107), (8, "", "S2", 108), (9, "", "S2", 109), (10, "", "S2", 110),
                (16, "", "", 116), (17, "", "", 117), (18, "", "", 118), (36, "", "", 136), (37, "", "", 137), (41, "", "", 141), (42, "", "", 142), (60, "", "", 160), (25, "", "", 1)
            };
            // Types 30 to 35 map to the Org4 to Org9 managers, 130 to 135.
            cases.AddRange(Enumerable.Range(30, 6).Select(type => (type, "", "", (int?)(100 + type))));
            // The division officer types resolve through the employee's own division when the
            // hierarchy is empty and through the named division when one is given. For type 11
            // that gives 211 for V1 and 311 for V2.
            foreach (var type in new[] { 11, 12, 13, 14, 15, 19, 20 })
                cases.AddRange(new[] { (type, "", "", (int?)(200 + type)), (type, "V2", "", (int?)(300 + type)) });
            // Types also answered by the evaluation repo; the rest are checked against the
            // approval repo only.
            var evaluationTypes = new[] { 1, 2, 16, 17, 18, 30, 31, 32, 33, 34, 35, 36, 37, 41, 42 };

            using (var unitOfWork = db.NewUnitOfWork())
            {
                foreach (var c in cases)
                {
                    // Type and hierarchy sit in both tuples so that a failing case is named in the
                    // assertion message.
                    Assert.Equal((c.Type, c.Hierarchy, c.Expected), (c.Type, c.Hierarchy, unitOfWork.CompetencyApprovalRepo.GetEmployeeMangerCode(1, c.Type, c.Hierarchy, c.OtherSection)));
                    if (evaluationTypes.Contains(c.Type))
                        Assert.Equal((c.Type, c.Expected), (c.Type, unitOfWork.AppEmployeeEvaluationRepo.GetEmployeeMangerCode(1, c.Type)));
                }
            }
        }
    }
}
