/*
 * Exercises the appraisal, evaluation, attendance-point and curve repositories through a unit of
 * work, checking what is stored after add, edit and remove. Each test builds its own TestDatabase
 * and opens a fresh unit of work for every step, so a value is only seen again after Commit and a
 * new unit reads it back. Most tests add a parent with child lists, edit it with different
 * creation fields and fewer children, and expect the creation fields kept and the children
 * replaced. They then expect removal of the parent to take its children with it. The shared
 * AddEditRemove helper runs the same cycle for any repository through dynamic calls, and Many and
 * the small factory helpers build the rows.
 */
using DAL.PMS.Entities.Appraisal;
using SharedKernel.Global.Entities;
using Xunit;

namespace DAL.PMS.Tests
{
    public class AppraisalTests
    {
        /// <summary>
        /// Fixed base date so assertions can compare exact values; the helpers add createdBy days
        /// to it, so creator 7 gives Day plus seven days and creator 0 gives Day itself, which
        /// tells the kept creation date apart from the edited one.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 1, 2);

        [Fact]
        public void AppraisalCategoriesKeepCreationReplaceTypesAndCategoryDepartments()
        {
            // The committed state of this db carries over between the units of work below; each
            // using block ends with Commit or only reads.
            var db = new TestDatabase();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Two types are created with no key set; the later checks rely on the store giving
                // the category code 1 as set here.
                unitOfWork.AppraisalCategoryRepo.Add(new AppraisalCategory { AppraisalCategoryCode = 1, CreatedBy = 7, CreationDate = Day, CreationDateHijri = "7", AppraisalCategoryTypes = Many(2, () => new AppraisalCategoryType()) });
                // Two department rows, one per code, so the later SaveRange can be checked against
                // both D1 and D2.
                unitOfWork.AppraisalCategoryDepartmentRepo.Add(new AppraisalCategoryDepartment { DepartmentCode = "D1" });
                unitOfWork.AppraisalCategoryDepartmentRepo.Add(new AppraisalCategoryDepartment { DepartmentCode = "D2" });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The edit passes only the key and one type, leaving CreatedBy, CreationDate and
                // CreationDateHijri at their defaults; the assertions below expect the stored
                // creation values to survive this.
                unitOfWork.AppraisalCategoryRepo.Edit(new AppraisalCategory { AppraisalCategoryCode = 1, AppraisalCategoryTypes = new List<AppraisalCategoryType> { new AppraisalCategoryType { AppraisalCategoryCode = 1 } } });
                // Both saved rows carry D1; after commit the test expects two D1 rows in total,
                // not three, and the D2 row left as it was.
                unitOfWork.AppraisalCategoryRepo.SaveRange(new List<AppraisalCategoryDepartment> { new AppraisalCategoryDepartment { DepartmentCode = "D1" }, new AppraisalCategoryDepartment { DepartmentCode = "D1" } });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var stored = unitOfWork.AppraisalCategoryRepo.GetById(1);
                // Creation values are still those from the first unit (7, Day, "7") even though
                // the edit sent defaults.
                Assert.Equal((7, Day, "7"), (stored.CreatedBy, stored.CreationDate, stored.CreationDateHijri));
                // Only one type remains in the whole table, so the two types from the add did not
                // stay behind next to the edited one.
                var type = Assert.Single(unitOfWork.AppraisalCategoryTypeRepo.GetAll());
                // The single type in the table is the same row the category's own list holds.
                Assert.Equal(type.AppraisalCategoryTypeCode, Assert.Single(stored.AppraisalCategoryTypes).AppraisalCategoryTypeCode);
                Assert.Equal(2, unitOfWork.AppraisalCategoryDepartmentRepo.GetAllCategoryDepartmentByDepartmentCode("D1").Count);
                Assert.Single(unitOfWork.AppraisalCategoryDepartmentRepo.GetAllCategoryDepartmentByDepartmentCode("D2"));
                // The category is removed with its list loaded; the next block expects its types
                // gone as well.
                unitOfWork.AppraisalCategoryRepo.Remove(stored);
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                Assert.Empty(unitOfWork.AppraisalCategoryRepo.GetAll());
                Assert.Empty(unitOfWork.AppraisalCategoryTypeRepo.GetAll());
            }
            // Seeds two parent categories with no types so the type rows below have something to
            // point at on both sides of the edit.
            db.Seed(new AppraisalCategory { AppraisalCategoryCode = 1 }, new AppraisalCategory { AppraisalCategoryCode = 2 });
            // The type is added under category 1 and edited to category 2; the returned row is
            // read after the edit, so 2 here means the moved foreign key was stored.
            Assert.Equal(2, AddEditRemove(db, u => u.AppraisalCategoryTypeRepo, new AppraisalCategoryType { AppraisalCategoryTypeCode = 5, AppraisalCategoryCode = 1 }, new AppraisalCategoryType { AppraisalCategoryTypeCode = 5, AppraisalCategoryCode = 2 }, 5).AppraisalCategoryCode);
        }

        [Fact]
        public void AppraisalElementsReplaceTheirScopesAndGroupsKeepTheirCreation()
        {
            // Separate database, so the group codes assigned below start from the first row.
            var db = new TestDatabase();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Element 1 created by 7 with two rows in each of its five scope lists.
                unitOfWork.AppraisalElementRepo.Add(Element(1, 7, 2));
                // The two groups have no key set; the test later addresses them as 1 and 2 in the
                // order they were added here.
                unitOfWork.AppraisalElementGroupRepo.Add(new AppraisalElementGroup { Audit = new CreateModify { CreatedBy = 7, CreationDate = Day } });
                unitOfWork.AppraisalElementGroupRepo.Add(new AppraisalElementGroup { Audit = new CreateModify { CreatedBy = 8, CreationDate = Day } });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Element(1, 0, 1) sends creator 0, creation date Day and one row per list; the
                // read below expects creator 7 and Day plus seven days kept with one row per list.
                unitOfWork.AppraisalElementRepo.Edit(Element(1, 0, 1));
                // The group edit carries only modification values; its creation values are
                // expected to stay 7 and Day.
                unitOfWork.AppraisalElementGroupRepo.Edit(new AppraisalElementGroup { AppraisalElementGroupCode = 1, Audit = new CreateModify { ModifiedBy = 9, ModificationDate = Day } });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var element = unitOfWork.AppraisalElementRepo.GetById(1);
                Assert.Equal((7, Day.AddDays(7), "7"), (element.CreatedBy, element.CreationDate, element.CreationDateHijri));
                // One row in each of the five lists after the edit, down from two.
                Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { element.AppraisalElementCategories.Count, element.AppraisalElementSections.Count, element.AppraisalElementLevels.Count, element.AppraisalElementPositions.Count, element.AppraisalElementEmployees.Count });
                var section = Assert.Single(unitOfWork.AppraisalElementSectionRepo.GetAll());
                // Within one unit of work GetById returns the same instance already returned by
                // GetAll, which Assert.Same checks by reference.
                Assert.Same(section, unitOfWork.AppraisalElementSectionRepo.GetById(section.AppraisalElementSectionCode));
                var level = Assert.Single(unitOfWork.AppraisalElementLevelRepo.GetAll());
                Assert.Same(level, unitOfWork.AppraisalElementLevelRepo.GetById(level.AppraisalElementLevelCode));
                // GetByIds with a single code yields just that group.
                var group = Assert.Single(unitOfWork.AppraisalElementGroupRepo.GetByIds(new List<int> { 1 }));
                Assert.Equal((7, Day, 9, Day), (group.Audit.CreatedBy, group.Audit.CreationDate, group.Audit.ModifiedBy, group.Audit.ModificationDate));
                unitOfWork.AppraisalElementRepo.Remove(element);
                // Group 2 is removed and group 1 kept, so the final block can tell a targeted
                // remove from a cleared table.
                unitOfWork.AppraisalElementGroupRepo.Remove(unitOfWork.AppraisalElementGroupRepo.GetById(2));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                Assert.Empty(unitOfWork.AppraisalElementRepo.GetAll());
                // Sections and levels left no rows after their element was removed.
                Assert.Empty(unitOfWork.AppraisalElementSectionRepo.GetAll());
                Assert.Empty(unitOfWork.AppraisalElementLevelRepo.GetAll());
                Assert.Equal(1, Assert.Single(unitOfWork.AppraisalElementGroupRepo.GetAll()).AppraisalElementGroupCode);
            }
            // Two elements with empty lists serve as the old and new parent for the scope rows
            // below.
            db.Seed(Element(1, 7, 0), Element(2, 7, 0));
            // Each pair is a repository selector and a factory that builds a scope row with key 3
            // pointing at a given element; the repositories differ in type, so they are reached
            // through dynamic.
            foreach (var (repository, row) in new (Func<UnitOfWork, dynamic>, Func<int, object>)[]
            {
                (u => u.AppraisalElementPositionRepo, element => new AppraisalElementPosition { AppraisalElementPositionCode = 3, AppraisalElementCode = element }),
                (u => u.AppraisalElementEmployeeRepo, element => new AppraisalElementEmployee { AppraisalElementEmployeeCode = 3, AppraisalElementCode = element }),
                (u => u.AppraisalElementCategoryRepo, element => new AppraisalElementCategory { AppraisalElementCategoryCode = 3, AppraisalElementCode = element })
            })
                Assert.Equal(2, AddEditRemove(db, repository, row(1), row(2), 3).AppraisalElementCode);
        }

        /// <summary>
        /// Builds an element with the given code and creator, with CreationDate at Day plus
        /// createdBy days and the creator as the Hijri text, and scopes rows in each of its five
        /// lists, each pointing back at the code.
        /// </summary>
        private static AppraisalElement Element(int code, int createdBy, int scopes)
        {
            return new AppraisalElement
            {
                AppraisalElementCode = code, CreatedBy = createdBy, CreationDate = Day.AddDays(createdBy), CreationDateHijri = createdBy.ToString(),
                AppraisalElementCategories = Many(scopes, () => new AppraisalElementCategory { AppraisalElementCode = code }),
                AppraisalElementSections = Many(scopes, () => new AppraisalElementSection { AppraisalElementCode = code }),
                AppraisalElementLevels = Many(scopes, () => new AppraisalElementLevel { AppraisalElementCode = code }),
                AppraisalElementPositions = Many(scopes, () => new AppraisalElementPosition { AppraisalElementCode = code }),
                AppraisalElementEmployees = Many(scopes, () => new AppraisalElementEmployee { AppraisalElementCode = code })
            };
        }

        [Fact]
        public void DepartmentRelationshipsRemovedByEitherSideAndSectionRelationships()
        {
            // Relationships 1 to 4 are set up so that D1 sits on the department side of row 1 and
            // on the related side of row 2.
            var db = new TestDatabase();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.DepartmentRelationshipRepo.Add(Relationship(1, "D1", "D2", 7));
                // The list overload of Add is used here next to the single-row overload above; the
                // section relationships below do the same.
                unitOfWork.DepartmentRelationshipRepo.Add(new List<DepartmentRelationship> { Relationship(2, "D3", "D1", 7), Relationship(3, "D3", "D4", 7), Relationship(4, "D5", "D6", 7) });
                unitOfWork.SectionRelationshipRepo.Add(new SectionRelationship { SectionRelationshipCode = 1 });
                unitOfWork.SectionRelationshipRepo.Add(new List<SectionRelationship> { new SectionRelationship { SectionRelationshipCode = 2 }, new SectionRelationship { SectionRelationshipCode = 3 } });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // GetByIds is asked for two of four rows; order from the repository is not relied
                // on, so the codes are sorted first.
                Assert.Equal(new[] { 2, 3 }, unitOfWork.DepartmentRelationshipRepo.GetByIds(new List<int> { 2, 3 }).Select(p => p.DepartmentRelationshipCode).OrderBy(p => p));
                Assert.Equal(new[] { 1, 3 }, unitOfWork.SectionRelationshipRepo.GetByIds(new List<int> { 1, 3 }).Select(p => p.SectionRelationshipCode).OrderBy(p => p));
                // Relationship 3 is edited to point at D7 with creator 0; the read below expects
                // D7 stored but creator 7 and its date kept.
                unitOfWork.DepartmentRelationshipRepo.Edit(Relationship(3, "D3", "D7", 0));
                // Removing by D1 is expected to drop both row 1, where D1 is the department, and
                // row 2, where D1 is the related department.
                unitOfWork.DepartmentRelationshipRepo.Remove("D1");
                // The predicate overload removes row 4, the only one with department D5, leaving
                // only row 3.
                unitOfWork.DepartmentRelationshipRepo.Remove(p => p.DepartmentCode == "D5");
                unitOfWork.SectionRelationshipRepo.Edit(new SectionRelationship { SectionRelationshipCode = 2 });
                unitOfWork.SectionRelationshipRepo.Remove(p => p.SectionRelationshipCode == 3);
                // Section relationship 1 is removed by entity after 3 went by predicate, so only 2
                // survives.
                unitOfWork.SectionRelationshipRepo.Remove(unitOfWork.SectionRelationshipRepo.GetById(1));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var left = Assert.Single(unitOfWork.DepartmentRelationshipRepo.GetAll());
                // Row 3 is the only survivor, with its related code from the edit and its creation
                // values from the add.
                Assert.Equal((3, "D7", 7, Day.AddDays(7), "7"), (left.DepartmentRelationshipCode, left.RelatedDepartmentCode, left.CreatedBy, left.CreationDate, left.CreationDateHijri));
                Assert.Equal(2, Assert.Single(unitOfWork.SectionRelationshipRepo.GetAll()).SectionRelationshipCode);
                unitOfWork.DepartmentRelationshipRepo.Remove(left);
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
                Assert.Null(unitOfWork.DepartmentRelationshipRepo.GetById(3));
        }

        /// <summary>
        /// Builds a relationship whose creation date is Day plus createdBy days and whose Hijri
        /// text is the creator number.
        /// </summary>
        private static DepartmentRelationship Relationship(int code, string departmentCode, string relatedDepartmentCode, int createdBy)
        {
            return new DepartmentRelationship { DepartmentRelationshipCode = code, DepartmentCode = departmentCode, RelatedDepartmentCode = relatedDepartmentCode, CreatedBy = createdBy, CreationDate = Day.AddDays(createdBy), CreationDateHijri = createdBy.ToString() };
        }

        [Fact]
        public void EmployeeEvaluationsFilteredBySectionDivisionAndEmployeesKeepTheirCreation()
        {
            var db = new TestDatabase();
            // Both local functions sort the codes, so the assertions do not depend on the order
            // the queries return.
            int[] Categories(List<EmployeeEvaluationCategory> rows) => rows.Select(p => p.EmployeeEvaluationCategoryCode).Order().ToArray();
            int[] Evaluations(List<EmployeeEvaluation> rows) => rows.Select(p => p.EmployeeEvaluationCode).Order().ToArray();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Four evaluations in period 1; row 4 is the only one with evaluation type 2, row
                // 3 the only one in V2, D2 and S3, and rows 1 and 4 share employee 1 and section
                // S1.
                foreach (var (code, employee, type, division, department, section) in new[] { (1, 1, 1, "V1", "D1", "S1"), (2, 2, 1, "V1", "D1", "S2"), (3, 3, 1, "V2", "D2", "S3"), (4, 1, 2, "V1", "D1", "S1") })
                {
                    unitOfWork.EmployeeEvaluationRepo.Add(new EmployeeEvaluation { EmployeeEvaluationCode = code, EmployeeCode = employee, EvaluationTypeCode = type, EvaluationPeriodCode = 1, DivisionCode = division, DepartmentCode = department, SectionCode = section, CreatedBy = 7, CreationDate = Day, CreationDateHijri = "7" });
                    // Each evaluation gets one category row with the same code, so category codes
                    // and evaluation codes line up in the checks below.
                    unitOfWork.EmployeeEvaluationCategoryRepo.Add(new EmployeeEvaluationCategory { EmployeeEvaluationCategoryCode = code, EmployeeEvaluationCode = code });
                }
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var none = new List<int>();
                // D1 with no section matches rows 1, 2 and 4; row 4 falls out as the type 2 row,
                // leaving categories 1 and 2.
                Assert.Equal(new[] { 1, 2 }, Categories(unitOfWork.EmployeeEvaluationRepo.GetEvaluationCategoryList(1, 1, "D1", null, none)));
                Assert.Equal(new[] { 2 }, Categories(unitOfWork.EmployeeEvaluationRepo.GetEvaluationCategoryList(1, 1, "D1", "S2", none)));
                // An empty section string is expected to act like no section filter; the list of 1
                // and 3 then leaves row 1, since row 3 is in D2 and row 2 is not in the list.
                Assert.Equal(new[] { 1 }, Categories(unitOfWork.EmployeeEvaluationRepo.GetEvaluationCategoryList(1, 1, "D1", "", new List<int> { 1, 3 })));
                var categories = unitOfWork.EmployeeEvaluationCategoryRepo;
                // With an empty department and no other filter all three type 1 rows come back.
                Assert.Equal(new[] { 1, 2, 3 }, Evaluations(categories.GetEmployeeEvaluationList(1, 1, "", null, none)));
                Assert.Equal(new[] { 1, 2 }, Evaluations(categories.GetEmployeeEvaluationList(1, 1, "D1", null, none)));
                // The extra trailing argument filters by division, and V2 matches only row 3.
                Assert.Equal(new[] { 3 }, Evaluations(categories.GetEmployeeEvaluationList(1, 1, null, null, none, "V2")));
                Assert.Equal(new[] { 1 }, Evaluations(categories.GetEmployeeEvaluationList(1, 1, null, "S1", none)));
                // With no department or section, the list alone narrows the result to 2 and 3.
                Assert.Equal(new[] { 2, 3 }, Evaluations(categories.GetEmployeeEvaluationList(1, 1, null, null, new List<int> { 2, 3 })));
                // Evaluation 2 moves from S2 to S1 with no creation values sent; the next block
                // expects S1 stored and creator 7 kept.
                unitOfWork.EmployeeEvaluationRepo.Edit(new EmployeeEvaluation { EmployeeEvaluationCode = 2, EmployeeCode = 2, EvaluationTypeCode = 1, EvaluationPeriodCode = 1, DivisionCode = "V1", DepartmentCode = "D1", SectionCode = "S1" });
                // Category 3 is moved from evaluation 3 to evaluation 2, which is now in S1.
                unitOfWork.EmployeeEvaluationCategoryRepo.Edit(new EmployeeEvaluationCategory { EmployeeEvaluationCategoryCode = 3, EmployeeEvaluationCode = 2 });
                unitOfWork.EmployeeEvaluationRepo.Remove(unitOfWork.EmployeeEvaluationRepo.GetById(4));
                unitOfWork.EmployeeEvaluationCategoryRepo.Remove(unitOfWork.EmployeeEvaluationCategoryRepo.GetById(4));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var edited = unitOfWork.EmployeeEvaluationRepo.GetById(2);
                Assert.Equal(("S1", 7, Day, "7"), (edited.SectionCode, edited.CreatedBy, edited.CreationDate, edited.CreationDateHijri));
                // D1 and S1 now give categories 1, 2 and 3: category 1 through evaluation 1, and 2
                // and 3 through evaluation 2; an empty list is expected to apply no list filter.
                Assert.Equal(new[] { 1, 2, 3 }, Categories(unitOfWork.EmployeeEvaluationRepo.GetEvaluationCategoryList(1, 1, "D1", "S1", new List<int>())));
                // Four rows minus the removed evaluation 4, and likewise four categories minus
                // category 4.
                Assert.Equal(3, unitOfWork.EmployeeEvaluationRepo.GetAll().Count());
                Assert.Equal(3, unitOfWork.EmployeeEvaluationCategoryRepo.GetAll().Count());
            }
            // The item is read after an edit that sent no creation values; since the helper
            // returns dynamic, the fields are cast to their types so the tuple compares by value.
            var item = AddEditRemove(db, u => u.EmployeeEvaluationItemRepo, new EmployeeEvaluationItem { EmployeeEvaluationItemCode = 1, CreatedBy = 7, CreationDate = Day, CreationDateHijri = "7" }, new EmployeeEvaluationItem { EmployeeEvaluationItemCode = 1 }, 1);
            Assert.Equal((7, Day, "7"), ((int)item.CreatedBy, (DateTime)item.CreationDate, (string)item.CreationDateHijri));
        }

        [Fact]
        public void EvaluationPeriodsTypesAndTheEvaluationTypeSetupFamily()
        {
            var db = new TestDatabase();
            // Each of these entities is added and edited with the same key-only row, so these runs
            // only check that add, edit, get and remove work for each repository.
            var keyOnly = new (Func<UnitOfWork, dynamic>, Func<object>)[]
            {
                (u => u.EvaluationPeriodRepo, () => new EvaluationPeriod { EvaluationPeriodCode = 4 }),
                (u => u.EvaluationPeriodMonthRepo, () => new EvaluationPeriodMonth { EvaluationPeriodMonthCode = 4 }),
                (u => u.EvaluationRepeatDatesRepo, () => new EvaluationRepeatDates { EvaluationRepeatDateCode = 4 }),
                (u => u.EvaluationTypeAllowedEvaluateRepo, () => new EvaluationTypeAllowedEvaluate { EvaluationTypeAllowedEvaluateCode = 4 }),
                (u => u.EvaluationTypeSetupRepo, () => new EvaluationTypeSetup { EvaluationTypeCode = 4 }),
                (u => u.EvaluationTypeCategoryRepo, () => new EvaluationTypeCategory { EvaluationTypeCategoryCode = 4 }),
                (u => u.EvaluationTypeCategoryElementRepo, () => new EvaluationTypeCategoryElement { EvaluationTypeCategoryElementCode = 4 }),
                (u => u.EvaluationTypeElementCategoryDetailRepo, () => new EvaluationTypeElementCategoryDetail { EvaluationTypeElementCategoryDetailCode = 4 }),
                (u => u.EvaluationTypeEmployeeRepo, () => new EvaluationTypeEmployee { EvaluationTypeEmployeeCode = 4 }),
                (u => u.EvaluationTypeEmployeeElementDetailRepo, () => new EvaluationTypeEmployeeElementDetail { EvaluationTypeEmployeeElementDetailCode = 4 }),
                (u => u.EvaluationTypeEmployeeElementFinalDetailRepo, () => new EvaluationTypeEmployeeElementFinalDetail { FinalDetailCode = 4 })
            };
            // All runs share one database; each run ends with its table empty and the repositories
            // differ, so no run sees another's row.
            foreach (var (repository, row) in keyOnly)
                AddEditRemove(db, repository, row(), row(), 4);
            // These factories set creator and creation date from one number, so row(7) and row(0)
            // differ only in creation values; only EvaluationType also sets the Hijri text.
            var audited = new (Func<UnitOfWork, dynamic>, Func<int, object>)[]
            {
                (u => u.EvaluationTypeRepo, createdBy => new EvaluationType { EvaluationTypeCode = 4, CreatedBy = createdBy, CreationDate = Day.AddDays(createdBy), CreationDateHijri = createdBy.ToString() }),
                (u => u.EvaluationTypeElementCategoryRepo, createdBy => new EvaluationTypeElementCategory { EvaluationTypeElementCategoryCode = 4, CreatedBy = createdBy, CreationDate = Day.AddDays(createdBy) }),
                (u => u.EvaluationTypeEmployeeElementRepo, createdBy => new EvaluationTypeEmployeeElement { EvaluationTypeEmployeeElementCode = 4, CreatedBy = createdBy, CreationDate = Day.AddDays(createdBy) })
            };
            foreach (var (repository, row) in audited)
            {
                // Added with creator 7, edited with creator 0; the returned row is expected to
                // keep 7 and Day plus seven days.
                var stored = AddEditRemove(db, repository, row(7), row(0), 4);
                Assert.Equal((7, Day.AddDays(7)), ((int)stored.CreatedBy, (DateTime)stored.CreationDate));
                // Only EvaluationType has a Hijri value set by its factory, so only it is checked.
                if (stored is EvaluationType type)
                    Assert.Equal("7", type.CreationDateHijri);
            }
        }

        [Fact]
        public void AttendancePointSetupsReplaceTheirFiveListsAndKeepTheirCreation()
        {
            var db = new TestDatabase();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Setup 1 by creator 7 with two rows in each of its five lists.
                unitOfWork.AttendancePointSetupRepo.Add(Setup(1, 7, 2));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The edit sends creator 0 and one row per list; the read below expects creation
                // values kept and each list at one row.
                unitOfWork.AttendancePointSetupRepo.Edit(Setup(1, 0, 1));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var setup = Assert.Single(unitOfWork.AttendancePointSetupRepo.GetAll());
                Assert.Equal((7, Day.AddDays(7), "7"), (setup.CreatedBy, setup.CreationDate, setup.CreationDateHijri));
                Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { setup.AttendancePointVacations.Count, setup.AttendancePointTimePermissions.Count, setup.AttendancePointPenalties.Count, setup.AttendancePointMissingFingerprints.Count, setup.AttendancePointShortAndLate.Count });
                unitOfWork.AttendancePointSetupRepo.Remove(unitOfWork.AttendancePointSetupRepo.GetById(1));
                unitOfWork.Commit();
            }
            // Reads the context directly and adds the counts of the setup table and its five child
            // tables, so any row left in any of them makes the sum non-zero.
            using (var context = db.NewContext())
                Assert.Equal(0, context.AttendancePointSetups.Count() + context.AttendancePointVacations.Count() + context.AttendancePointTimePermissions.Count() + context.AttendancePointPenalties.Count() + context.AttendancePointMissingFingerprints.Count() + context.AttendancePointShortAndLate.Count());
            // Two setups with empty lists act as the old and new parent for the child rows below.
            db.Seed(Setup(1, 7, 0), Setup(2, 7, 0));
            foreach (var (repository, row) in new (Func<UnitOfWork, dynamic>, Func<int, object>)[]
            {
                (u => u.AttendancePointVacationRepo, setup => new AttendancePointVacation { AttendancePointVacationCode = 3, AttendancePointSetupCode = setup }),
                (u => u.AttendancePointTimePermissionRepo, setup => new AttendancePointTimePermission { AttendancePointTimePermissionCode = 3, AttendancePointSetupCode = setup }),
                (u => u.AttendancePointPenaltyRepo, setup => new AttendancePointPenalty { AttendancePointPenaltyCode = 3, AttendancePointSetupCode = setup }),
                (u => u.AttendancePointMissingFingerprintRepo, setup => new AttendancePointMissingFingerprint { AttendancePointMissingFingerprintCode = 3, AttendancePointSetupCode = setup }),
                (u => u.AttendancePointShortAndLateRepo, setup => new AttendancePointShortAndLate { AttendancePointShortAndLateCode = 3, AttendancePointSetupCode = setup })
            })
                Assert.Equal(2, AddEditRemove(db, repository, row(1), row(2), 3).AttendancePointSetupCode);
        }

        /// <summary>
        /// Builds a setup with creation date at Day plus createdBy days, the creator as Hijri text,
        /// and items rows in each of its five lists.
        /// </summary>
        private static AttendancePointSetup Setup(int code, int createdBy, int items)
        {
            return new AttendancePointSetup
            {
                AttendancePointSetupCode = code, CreatedBy = createdBy, CreationDate = Day.AddDays(createdBy), CreationDateHijri = createdBy.ToString(),
                AttendancePointVacations = Many(items, () => new AttendancePointVacation { AttendancePointSetupCode = code }),
                AttendancePointTimePermissions = Many(items, () => new AttendancePointTimePermission { AttendancePointSetupCode = code }),
                AttendancePointPenalties = Many(items, () => new AttendancePointPenalty { AttendancePointSetupCode = code }),
                AttendancePointMissingFingerprints = Many(items, () => new AttendancePointMissingFingerprint { AttendancePointSetupCode = code }),
                AttendancePointShortAndLate = Many(items, () => new AttendancePointShortAndLate { AttendancePointSetupCode = code })
            };
        }

        [Fact]
        public void CurvesReplaceTheirCurvedLevelsAndKeepTheirCreation()
        {
            var db = new TestDatabase();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.CurveRepo.Add(Curve(1, 7, 2));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.CurveRepo.Edit(Curve(1, 0, 1));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var curve = Assert.Single(unitOfWork.CurveRepo.GetAll());
                // Curves set no Hijri text, so only creator and date are compared.
                Assert.Equal((7, Day.AddDays(7)), (curve.CreatedBy, curve.CreationDate));
                // The one curved level in the table is the same row held by the curve after the
                // edit cut its list from two to one.
                Assert.Equal(Assert.Single(unitOfWork.CurvedlevelRepo.GetAll()).CurvedlevelCode, Assert.Single(curve.Curvedlevels).CurvedlevelCode);
                unitOfWork.CurveRepo.Remove(unitOfWork.CurveRepo.GetById(1));
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
                Assert.Empty(unitOfWork.CurvedlevelRepo.GetAll());
            db.Seed(Curve(1, 7, 0), Curve(2, 7, 0));
            // The level is added under curve 1 and edited to curve 2; 2 in the returned row means
            // the moved parent code was stored.
            Assert.Equal(2, AddEditRemove(db, u => u.CurvedlevelRepo, new Curvedlevel { CurvedlevelCode = 3, CurveCode = 1 }, new Curvedlevel { CurvedlevelCode = 3, CurveCode = 2 }, 3).CurveCode);
        }

        private static Curve Curve(int code, int createdBy, int levels)
        {
            return new Curve { CurveCode = code, CreatedBy = createdBy, CreationDate = Day.AddDays(createdBy), Curvedlevels = Many(levels, () => new Curvedlevel { CurveCode = code }) };
        }

        [Fact]
        public void AssigningElementsToADepartmentTwiceKeepsTheRowAndDepartmentEvaluationEditsOnlyModification()
        {
            var db = new TestDatabase();
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // First assignment for D1, S1, P1 with creator 7 and two details.
                unitOfWork.DepartmentAppraisalElementRepo.AssignAppraisalElementsToDepartment(Assignment(7, 2));
                // Differs from the first only in section S2 and creator 8, so it is expected to
                // become a second row.
                unitOfWork.DepartmentAppraisalElementRepo.AssignAppraisalElementsToDepartment(Assignment(8, 1, "S2"));
                // The evaluation and its two categories are added with no keys; the edit below
                // addresses the evaluation as 1.
                unitOfWork.DepartmentEvaluationRepo.Add(new DepartmentEvaluation { DepartmentEvaluationCategories = Many(2, () => new DepartmentEvaluationCategory()) });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Same department, section, position, type, period and category as the first call,
                // so instead of a new row the test expects row 1 updated: creation values kept and
                // details cut to one.
                unitOfWork.DepartmentAppraisalElementRepo.AssignAppraisalElementsToDepartment(Assignment(0, 1));
                // The edit carries modification values and one category; the read below expects
                // those modification values and a single category.
                unitOfWork.DepartmentEvaluationRepo.Edit(new DepartmentEvaluation { DepartmentEvaluationCode = 1, ModifiedBy = 9, ModificationDate = Day, ModificationDateHijri = "9", DepartmentEvaluationCategories = new List<DepartmentEvaluationCategory> { new DepartmentEvaluationCategory { DepartmentEvaluationCode = 1 } } });
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                var assigned = unitOfWork.DepartmentAppraisalElementRepo.GetById(1);
                // Row 1 keeps creator 7, its date and Hijri text from the first call, while
                // ModifiedBy is 0 from the second call, whose modifier was set from createdBy 0.
                Assert.Equal((7, Day.AddDays(7), "7", 0), (assigned.CreatedBy, assigned.CreationDate, assigned.CreationDateHijri, assigned.ModifiedBy));
                Assert.Single(assigned.DepartmentAppraisalElementDetails);
                var added = unitOfWork.DepartmentAppraisalElementRepo.GetById(2);
                // The row added with S2 had modification values set in Assignment, yet it is
                // expected to be stored with all three modification fields null.
                Assert.True(added.ModifiedBy == null && added.ModificationDate == null && added.ModificationDateHijri == null);
                Assert.Equal(new[] { 1, 2 }, unitOfWork.DepartmentAppraisalElementRepo.GetAll().Select(p => p.DepartmentAppraisalElementCode).Order());
                // Two details in total: one left on row 1 after the second call and one on row 2.
                Assert.Equal(2, unitOfWork.DepartmentAppraisalElementDetailRepo.GetAll().Count());
                var evaluation = Assert.Single(unitOfWork.DepartmentEvaluationRepo.GetAll());
                Assert.Equal((9, Day, "9"), (evaluation.ModifiedBy, evaluation.ModificationDate, evaluation.ModificationDateHijri));
                Assert.Equal(Assert.Single(unitOfWork.DepartmentEvaluationCategoryRepo.GetAll()).DepartmentEvaluationCategoryCode, Assert.Single(evaluation.DepartmentEvaluationCategories).DepartmentEvaluationCategoryCode);
            }
        }

        /// <summary>
        /// Builds an assignment for fixed department, position, type, period and category codes
        /// with the given section; creation and modification fields are both filled from createdBy,
        /// and details has that many rows with no keys.
        /// </summary>
        private static DepartmentAppraisalElement Assignment(int createdBy, int details, string sectionCode = "S1")
        {
            return new DepartmentAppraisalElement
            {
                DepartmentCode = "D1", SectionCode = sectionCode, PositionCode = "P1", EvaluationTypeCode = 1, EvaluationPeriodCode = 1, AppraisalCategoryCode = 1,
                CreatedBy = createdBy, CreationDate = Day.AddDays(createdBy), CreationDateHijri = createdBy.ToString(), ModifiedBy = createdBy, ModificationDate = Day, ModificationDateHijri = "0",
                DepartmentAppraisalElementDetails = Many(details, () => new DepartmentAppraisalElementDetail())
            };
        }

        [Fact]
        public void SupervisorPrivilegesPromotionStatusesAndAppraisalLevels()
        {
            var db = new TestDatabase();
            AddEditRemove(db, u => u.SupervisorPrivilegeEmployeeRepo, new SupervisorPrivilegeEmployee { SupervisorPrivilegeEmployeeCode = 4 }, new SupervisorPrivilegeEmployee { SupervisorPrivilegeEmployeeCode = 4 }, 4);
            AddEditRemove(db, u => u.SupervisorPrivilegeSectionRepo, new SupervisorPrivilegeSection { SupervisorPrivilegeSectionCode = 4 }, new SupervisorPrivilegeSection { SupervisorPrivilegeSectionCode = 4 }, 4);
            // The helper returns dynamic, so assigning to a typed variable converts at run time;
            // the edit sends no creation values and they are expected to stay 7 and Day.
            PromotionStatus status = AddEditRemove(db, u => u.PromotionStatusRepo, new PromotionStatus { PromotionStatusCode = 4, CreatedBy = 7, CreationDate = Day }, new PromotionStatus { PromotionStatusCode = 4 }, 4);
            Assert.Equal((7, Day), (status.CreatedBy, status.CreationDate));
            Appraisallevel level = AddEditRemove(db, u => u.AppraisallevelRepo, new Appraisallevel { AppraisallevelCode = 4, CreatedBy = 7, CreationDate = Day }, new Appraisallevel { AppraisallevelCode = 4 }, 4);
            Assert.Equal((7, Day), (level.CreatedBy, level.CreationDate));
        }

        /// <summary>
        /// Calls make once per element, so each row is its own instance; a count of 0 gives an
        /// empty list, which the seed helpers use for parents without children.
        /// </summary>
        private static List<T> Many<T>(int count, Func<T> make)
        {
            return Enumerable.Range(0, count).Select(i => make()).ToList();
        }

        // Adds the row, edits it with the second row (same key), reads it back through GetById and GetAll,
        // removes it and checks it is gone; returns the row as read after the edit.
        private static dynamic AddEditRemove(TestDatabase db, Func<UnitOfWork, dynamic> repository, object row, object edited, int code)
        {
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The row is cast to dynamic so the repository's Add is bound against the entity's
                // run-time type and not against object.
                repository(unitOfWork).Add((dynamic)row);
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Sent in a new unit of work, so the edit works on a row that is not the instance
                // added above.
                repository(unitOfWork).Edit((dynamic)edited);
                unitOfWork.Commit();
            }
            dynamic stored;
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Read in a third unit so the values come from what was committed, not from an
                // object still held by an earlier unit.
                stored = repository(unitOfWork).GetById(code);
                // Casting to IEnumerable<object> lets Assert.Single take the dynamic result;
                // Assert.Same then expects GetById and GetAll in the same unit to hand back one
                // instance.
                Assert.Same(stored, Assert.Single((IEnumerable<object>)repository(unitOfWork).GetAll()));
                repository(unitOfWork).Remove(stored);
                unitOfWork.Commit();
            }
            using (var unitOfWork = db.NewUnitOfWork())
                Assert.Empty((IEnumerable<object>)repository(unitOfWork).GetAll());
            // The row is returned after its unit of work is disposed; callers read only its scalar
            // fields from it.
            return stored;
        }
    }
}
