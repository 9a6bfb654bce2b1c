/*
 * Exercises the measure-setting, assignation and lookup repositories through a unit of work, each
 * test on its own database file, because xUnit builds a new instance, and so a new TestDatabase,
 * for every fact. The constructor seeds the shared lookups, and Setting and Assignation build
 * entity graphs whose values follow their codes. Each test writes in one unit of work and checks
 * the outcome in a later one or in a bare context, so the assertions read what was committed
 * rather than entities still tracked in memory.
 */
using DAL.PMS.Entities;
using DAL.PMS.Model;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Entities;
using Xunit;

namespace DAL.PMS.Tests
{
    public class MeasureSettingTests
    {
        private readonly TestDatabase db = new TestDatabase();

        public MeasureSettingTests()
        {
            // The settings built below reference measure types 1 and 2 and categories 1 and 2, so
            // these must exist before any setting is added; every audit here has creator 7 and
            // creation day 7.
            db.Seed(new HowToMeasure { HowToMeasureCode = 1, Name = "Count" },
                new TargetValueType { TargetValueTypeCode = 1, Name = "Number" },
                new MeasureType { MeasureTypeCode = 1, Name = "Sales", HowToMeasureCode = 1, TargetValueTypeCode = 1, Audit = Audit(7) },
                new MeasureType { MeasureTypeCode = 2, Name = "Quality", HowToMeasureCode = 1, TargetValueTypeCode = 1, Audit = Audit(7) },
                new MeasureCategory { MeasureCategoryCode = 1, Name = "Yearly", Audit = Audit(7) },
                new MeasureCategory { MeasureCategoryCode = 2, Name = "Monthly", Audit = Audit(7) });
        }

        /// <summary>
        /// The creation day equals the creator code, so an assert can tell by the day alone which
        /// save a kept creation date came from.
        /// </summary>
        private static CreateModify Audit(int by)
        {
            return new CreateModify { CreatedBy = by, CreationDate = new DateTime(2026, 1, by) };
        }

        /// <summary>
        /// Builds one setting with exactly one division, department, section, position and level
        /// row, all keyed by the setting code and named after the setting, plus one employee row
        /// per extra argument; Setting(1, "Alpha", 1, 1, 10) yields 7 rows, and a call without
        /// employees yields 6.
        /// </summary>
        private static MeasureSetting Setting(int code, string name, int type, int category, params int[] employees)
        {
            return new MeasureSetting
            {
                MeasureSettingCode = code, Name = name, MeasureTypeCode = type, MeasureCategoryCode = category, Audit = Audit(code),
                MeasureSettingDivisions = new List<MeasureSettingDivision> { new MeasureSettingDivision { MeasureSettingCode = code, DivisionCode = name } },
                MeasureSettingDepartments = new List<MeasureSettingDepartment> { new MeasureSettingDepartment { MeasureSettingCode = code, DepartmentCode = name } },
                MeasureSettingSections = new List<MeasureSettingSection> { new MeasureSettingSection { MeasureSettingCode = code, SectionCode = name } },
                MeasureSettingPositions = new List<MeasureSettingPosition> { new MeasureSettingPosition { MeasureSettingCode = code, PositionCode = name } },
                MeasureSettingLevels = new List<MeasureSettingLevel> { new MeasureSettingLevel { MeasureSettingCode = code, LevelCode = (byte)code } },
                MeasureSettingEmployees = employees.Select(p => new MeasureSettingEmployee { MeasureSettingCode = code, EmployeeCode = p }).ToList()
            };
        }

        /// <summary>
        /// ContributionRate and the creation day both follow the assignation code, with creator 3,
        /// so assignation 1 has creation day 2, which the history assert in the second test checks.
        /// </summary>
        private static MeasureSettingAssignation Assignation(int code, int setting, int employee, int sequence)
        {
            return new MeasureSettingAssignation { MeasureSettingAssignationCode = code, MeasureSettingCode = setting, EmployeeCode = employee, Sequence = sequence, ContributionRate = code, Audit = new Creation { CreatedBy = 3, CreationDate = new DateTime(2026, 2, 1 + code) } };
        }

        [Fact]
        public void AddsEditsListsSearchesAndRemovesMeasureSettingsWithTheirScopes()
        {
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.MeasureSettingRepo.Add(Setting(1, "Alpha", 1, 1, 10));
                unitOfWork.MeasureSettingRepo.Add(Setting(2, "Beta", 2, 1));
                unitOfWork.MeasureSettingRepo.Add(Setting(3, "Gamma", 2, 2));
                // 7 rows for setting 1 with employee 10, plus 6 for each of the other two
                // settings, gives 19.
                Assert.Equal(19, unitOfWork.Commit());
            }

            using (var unitOfWork = db.NewUnitOfWork())
            {
                var edit = Setting(1, "Alpha2", 1, 2, 11, 12);
                // Only ModifiedBy is set, yet the read below expects creator 1 and creation day 1
                // from the first save, so Edit must keep the stored creation values instead of the
                // empty ones sent here.
                edit.Audit = new CreateModify { ModifiedBy = 8 };
                unitOfWork.MeasureSettingRepo.Edit(edit);
                unitOfWork.Commit();
            }

            using (var unitOfWork = db.NewUnitOfWork())
            {
                var repository = unitOfWork.MeasureSettingRepo;
                var edited = repository.GetById(1);
                Assert.Equal("Alpha2|2|1|1|8", $"{edited.Name}|{edited.MeasureCategoryCode}|{edited.Audit.CreatedBy}|{edited.Audit.CreationDate.Day}|{edited.Audit.ModifiedBy}");
                // Name and category come from the edit, and the single division row shows the
                // scopes were replaced rather than appended to.
                Assert.Equal("Alpha2", Assert.Single(edited.MeasureSettingDivisions).DivisionCode);
                // Employee 10 is gone while 11 and 12 remain, so the employee rows are replaced as
                // well.
                Assert.Equal(new[] { 11, 12 }, repository.GetMeasureSettingEmployees(1).Select(p => p.EmployeeCode).OrderBy(p => p));
                Assert.Equal(3, repository.GetAll().Count());
                // Setting 1 moved to category 2 and setting 3 was already there, so passing 2 as
                // the second argument returns codes 1 and 3; setting 2 stays in category 1.
                Assert.Equal(new[] { 1, 3 }, repository.GetAll(null, 2).Select(p => p.MeasureSettingCode).OrderBy(p => p));

                // Settings 2 and 3 both use measure type 2, named Quality, so "Qual" matches two
                // rows; page 2 of size 1 holds one of them, while TotalCount still counts both.
                var quick = repository.GetAllSearch(new SearchMeasureSettingDto { IsQuickSearch = true, SrchQuickSearch = "Qual", PagingRequest = new PagingRequest { PageNumber = 2, PageSize = 1 } });
                Assert.Equal(2, quick.TotalCount);
                Assert.Single(quick.Items);
                // Only Gamma has both type 2 and category 2, so the advanced criteria are combined
                // rather than matched singly.
                var advanced = repository.GetAllSearch(new SearchMeasureSettingDto { SrchMeasureTypeCode = 2, SrchMeasureCategoryCode = 2, PagingRequest = new PagingRequest { PageNumber = 1, PageSize = 10 } });
                Assert.Equal("Gamma", Assert.Single(advanced.Items).Name);
                // A quick search with no text filters nothing and counts all three settings.
                Assert.Equal(3, repository.GetAllSearch(new SearchMeasureSettingDto { IsQuickSearch = true, PagingRequest = new PagingRequest { PageNumber = 1, PageSize = 10 } }).TotalCount);
            }

            // A history row for setting 1 is seeded so the assertions after the removal can show
            // that it is deleted too.
            db.Seed(new MeasureSettingAssignationHistory { MeasureSettingCode = 1, EmployeeCode = 11 });
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.MeasureSettingRepo.Remove(unitOfWork.MeasureSettingRepo.GetById(1));
                unitOfWork.Commit();
            }

            using (var context = db.NewContext())
            {
                Assert.Equal(new[] { 2, 3 }, context.MeasureSettings.Select(p => p.MeasureSettingCode).OrderBy(p => p));
                // Settings 2 and 3 have no employees and one level each, so a total of 2 means all
                // of setting 1's employee and level rows went with it.
                Assert.Equal(2, context.MeasureSettingEmployees.Count() + context.MeasureSettingLevels.Count());
                Assert.Empty(context.MeasureSettingAssignationHistory);
            }
        }

        [Fact]
        public void SavesAssignationsWithHistoryAndNextSequenceThenListsAndRemovesThem()
        {
            // Employee 10 holds sequences 1, 4 and 9 on settings 1, 2 and 3, and employee 20 holds
            // sequence 1 on setting 1.
            db.Seed(Setting(1, "Alpha", 1, 1), Setting(2, "Beta", 2, 1), Setting(3, "Gamma", 1, 2),
                Assignation(1, 1, 10, 1), Assignation(2, 2, 10, 4), Assignation(3, 3, 10, 9), Assignation(4, 1, 20, 1));

            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The list saves existing assignation 1 again unchanged and adds a new one with
                // code 0 and sequence 0 for the same setting and employee.
                unitOfWork.MeasureSettingAssignationRepo.SaveMeasureSettingAssignation(new List<MeasureSettingAssignation> { Assignation(1, 1, 10, 1), Assignation(0, 1, 10, 0) });
                unitOfWork.Commit();
            }

            using (var unitOfWork = db.NewUnitOfWork())
            {
                var repository = unitOfWork.MeasureSettingAssignationRepo;
                // The new row comes back with sequence 5 instead of the 0 it was sent, and
                // assignation 4 for employee 20 is left as seeded.
                Assert.Equal(new[] { "10:1", "10:5", "20:1" }, repository.GetMeasureSettingAssignation(1).Select(p => $"{p.EmployeeCode}:{p.Sequence}").OrderBy(p => p));
                // Codes 1 and 4 and the new assignation all belong to setting 1.
                Assert.Equal(3, repository.GetMeasureSettingAssignationCodes(1).Count);
                repository.RemoveMeasureSettingAssignation(1);
                unitOfWork.Commit();
            }

            using (var context = db.NewContext())
            {
                // Exactly one history row exists after the save and the removal, and it holds
                // setting 1, employee 10, sequence 1, creator 3 and day 2 taken from assignation
                // 1.
                var history = Assert.Single(context.MeasureSettingAssignationHistory);
                Assert.Equal("1|10|1|3|2", $"{history.MeasureSettingCode}|{history.EmployeeCode}|{history.Sequence}|{history.ActionBy}|{history.ActionDate.Day}");
                // Removing by setting code deleted every assignation of setting 1 and kept those
                // of settings 2 and 3.
                Assert.Equal(new[] { 2, 3 }, context.MeasureSettingAssignations.Select(p => p.MeasureSettingAssignationCode).OrderBy(p => p));
            }
        }

        [Fact]
        public void EditOfMeasureTypesAndCategoriesKeepsCreationAndLookupsAreEdited()
        {
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The creation fields are left empty here, yet the read below expects creator 7
                // and day 7 from the seed.
                unitOfWork.MeasureTypeRepository.Edit(new MeasureType { MeasureTypeCode = 1, Name = "Sales2", HowToMeasureCode = 1, TargetValueTypeCode = 1, Audit = new CreateModify { ModifiedBy = 8, ModificationDate = new DateTime(2026, 3, 1) } });
                unitOfWork.MeasureCategoryRepository.Edit(new MeasureCategory { MeasureCategoryCode = 2, Name = "Weekly", Audit = new CreateModify { ModifiedBy = 8 } });
                // Category 1 can be removed because no setting refers to it in this test.
                unitOfWork.MeasureCategoryRepository.Remove(unitOfWork.MeasureCategoryRepository.GetById(1));
                unitOfWork.HowToMeasureRepository.Edit(new HowToMeasure { HowToMeasureCode = 1, Name = "Sum" });
                // No code is given, so the key is generated alongside the seeded type 1.
                unitOfWork.TargetValueTypeRepository.Add(new TargetValueType { Name = "Date" });
                unitOfWork.Commit();
            }

            using (var unitOfWork = db.NewUnitOfWork())
            {
                var type = unitOfWork.MeasureTypeRepository.GetById(1);
                Assert.Equal("Sales2|7|7|8", $"{type.Name}|{type.Audit.CreatedBy}|{type.Audit.CreationDate.Day}|{type.Audit.ModifiedBy}");
                var category = Assert.Single(unitOfWork.MeasureCategoryRepository.GetAll());
                // Only category 2 remains, renamed, with its seeded creator 7 and the new modifier
                // 8.
                Assert.Equal("Weekly|7|8", $"{category.Name}|{category.Audit.CreatedBy}|{category.Audit.ModifiedBy}");
                Assert.Equal("Sum", unitOfWork.HowToMeasureRepository.GetById(1).Name);
                Assert.Equal(new[] { "Date", "Number" }, unitOfWork.TargetValueTypeRepository.GetAll().Select(p => p.Name).OrderBy(p => p));
            }
        }
    }
}
