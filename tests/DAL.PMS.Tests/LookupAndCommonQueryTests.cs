/*
 * Integration tests for lookup repositories and the shared performance-system query repo, run over
 * a seeded organisation of divisions, departments, sections, positions, employees and security
 * users. Entities are seeded through TestDatabase, while rows for tables filled by plain SQL go
 * through RunSql. Results are read through one unit of work and, where persistence matters,
 * checked again through a fresh context. The asserts pin the display formats the repositories
 * build, such as "code - name" and "(code_name )". They also pin the rows the filters drop: closed
 * sections, inactive users, inactive evaluation types and unmatched keys.
 */
using DAL.PMS.Entities;
using DAL.PMS.Entities.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using SqlServerStandIn;
using Xunit;

namespace DAL.PMS.Tests
{
    public class LookupAndCommonQueryTests
    {
        // Division V1 is bound to location 1, V2 to location 2, V3 to none. Employees 1 and 2 work in D1, 3 in D2.
        private static TestDatabase NewOrganisation()
        {
            // User 11 is inactive, section S2 is closed, and only employee 1 has an extended
            // record, which names employee 2 as manager; the filter asserts below depend on these.
            var db = new TestDatabase();
            db.Seed(new Division { DivisionCode = "V1", Name = "North", MandatoryLocation = 1 },
                new Division { DivisionCode = "V2", MandatoryLocation = 2 },
                new Division { DivisionCode = "V3" },
                new Department { DepartmentCode = "D1", Name = "Sales", Arabic_Name = "مبيعات", DivisionCode = "V1" },
                new Department { DepartmentCode = "D2", Name = "Audit", DivisionCode = "V2" },
                new Department { DepartmentCode = "D3", Name = "Legal", DivisionCode = "V3" },
                new Section { SectionCode = "S1", Name = "Retail", Arabic_Name = "تجزئة", DepartmentCode = "D1", Closed = false },
                new Section { SectionCode = "S2", Name = "Closed", DepartmentCode = "D1", Closed = true },
                new Section { SectionCode = "S3", Name = "Elsewhere", DepartmentCode = "D2", Closed = false },
                new Section { SectionCode = "S4", Name = "Contracts", DepartmentCode = "D3", Closed = false },
                new Position { PositionCode = "P1", Name = "Clerk", Arabic_Name = "كاتب" },
                new Position { PositionCode = "P2", Name = "Chief", Arabic_Name = "رئيس" },
                new Employee { EmployeeCode = 1, Name = "Sara", Arabic_Name = "سارة", DivisionCode = "V1", DepartmentCode = "D1", SectionCode = "S1", PositionCode = "P1", Active = true, EmployeesExtend = new EmployeesExtend { ManagerCode = 2 } },
                new Employee { EmployeeCode = 2, Name = "Omar", Arabic_Name = "عمر", DivisionCode = "V1", DepartmentCode = "D1", SectionCode = "S1", PositionCode = "P2", Active = true },
                new Employee { EmployeeCode = 3, Name = "Hadi", DivisionCode = "V2", DepartmentCode = "D2", SectionCode = "S3", PositionCode = "P1", Active = true },
                new SecurityUser { SecurityUserCode = 10, Name = "sara", Arabic_Name = "سارة م", EmployeeCode = 1, IsActive = true },
                new SecurityUser { SecurityUserCode = 11, Name = "omar", Arabic_Name = "عمر م", EmployeeCode = 2, IsActive = false },
                new SecurityUser { SecurityUserCode = 12, Name = "hadi", Arabic_Name = "هادي م", EmployeeCode = 3, IsActive = true });
            return db;
        }

        private static void RunSql(TestDatabase db, string sql)
        {
            // Opens its own connection from the test database's connection string and runs the
            // text as a single non-query command, so several statements can be sent in one call.
            using (var connection = StandInDatabase.Open(db.ConnectionString))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Covers section lookups by location and department, penalty name formatting, and GetById
        /// calls whose results must carry their navigations.
        /// </summary>
        [Fact]
        public void OrganisationLookupsFormatAndFilter()
        {
            var db = NewOrganisation();
            db.Seed(new PenaltiesList { PenaltyCode = 3, Name = "Late", Arabic_Name = "تأخير" });

            using (var unitOfWork = db.NewUnitOfWork())
            {
                // Location 1 yields S1 and S4. S2 is closed, S3 sits in V2, which is bound to
                // location 2, and S4 sits in V3, which has no bound location.
                var sections = unitOfWork.SectionRepo.GetSections(1).OrderBy(s => s.SectionCode).ToList();
                Assert.Equal(new[] { "S1 - Retail", "S4 - Contracts" }, sections.Select(s => s.Name));
                Assert.Equal("S1 - تجزئة", sections[0].Arabic_Name);
                // Adding a department narrows the list: D1 leaves only S1 because S2 is closed,
                // and location 2 with D2 yields S3.
                Assert.Equal("S1", Assert.Single(unitOfWork.SectionRepo.GetSections(1, "D1")).SectionCode);
                Assert.Equal("S3", Assert.Single(unitOfWork.SectionRepo.GetSections(2, "D2")).SectionCode);

                var penalty = Assert.Single(unitOfWork.PenaltiesListRepo.GetPenalitiesList());
                // Penalty names come back as "(code_name )", with a space before the closing
                // bracket, in both languages.
                Assert.Equal("(3_Late )", penalty.Name);
                Assert.Equal("(3_تأخير )", penalty.Arabic_Name);

                Assert.Equal(2, unitOfWork.PositionRepo.GetAll().Count());
                Assert.Equal("hadi", unitOfWork.SecurityUserRepo.GetById(12).Name);
                // These asserts need the returned entities to carry their Division,
                // EmployeesExtend and Section navigations.
                Assert.Equal("North", unitOfWork.DepartmentRepo.GetById("D1").Division.Name);
                var employee = unitOfWork.EmployeeRepo.GetById(1);
                Assert.Equal(2, employee.EmployeesExtend.ManagerCode);
                Assert.Equal("Retail", employee.Section.Name);
            }
        }

        /// <summary>
        /// Covers report, user, employee, email template, evaluation type and degree queries on the
        /// common repo, and checks that adding a notification saves its user rows with it.
        /// </summary>
        [Fact]
        public void CommonQueriesReadReportsUsersTemplatesDegreesAndSaveNotifications()
        {
            var db = NewOrganisation();
            db.Seed(new AppEvaluationType { AppEvaluationTypeCode = 1, IsActive = true }, new AppEvaluationType { AppEvaluationTypeCode = 2 });
            // In ReportsAppModules, reports 1 and 2 are linked to 8 and report 3 to 5. Only two
            // LabelsName rows use the AppEvaluationRating prefix.
            RunSql(db, "INSERT INTO Reports VALUES (1, 'Yearly', 'سنوي'), (2, 'Monthly', 'شهري'), (3, 'Payroll', 'رواتب');"
                + "INSERT INTO ReportsAppModules VALUES (1, 8), (2, 8), (3, 5);"
                + "INSERT INTO EmailTemplate (EmailTemplateCode, EmailTemplateTypeCode, Subject, Body, IsDefault, SubjectAppendCode) VALUES (1, 4, 'Rate', 'Please rate', 1, 9);"
                + "INSERT INTO LabelsName VALUES ('AppEvaluationRating1', 'Poor', 'ضعيف'), ('AppEvaluationRating5', 'Excellent', 'ممتاز'), ('Other', 'x', 'x');");

            using (var unitOfWork = db.NewUnitOfWork())
            {
                var common = unitOfWork.PerformanceSysCommonRepo;
                // Without a list, only reports linked to 8 come back. GetReportById still finds
                // report 3, and an explicit code list returns 1 and 3 whatever their link.
                Assert.Equal(new int?[] { 1, 2 }, common.GetReports().Select(r => r.ReportCode).OrderBy(c => c));
                Assert.Equal("رواتب", common.GetReportById(3).Arabic_Name);
                Assert.Equal(new int?[] { 1, 3 }, common.GetReports(new List<int> { 1, 3 }).Select(r => r.ReportCode).OrderBy(c => c));

                // User 11 is left out because it is inactive, and the names come from the Arabic
                // column.
                Assert.Equal(new[] { "سارة م", "هادي م" }, common.GetSecurityUserList(Languages.Arabic).OrderBy(u => u.SecurityUserCode).Select(u => u.UserName));
                // Employee 2 also works in D1, but its user 11 is inactive, so only user 10 is
                // returned. Its name is formatted as employee code, " _ ", then user name.
                var user = Assert.Single(common.GetSecurityUserByDepartmentCode(Languages.English, "D1"));
                Assert.Equal((10, "1 _ sara", "Clerk", "D1", "P1"), (user.SecurityUserCode, user.UserName, user.PositionName, user.DepartmentCode, user.PositionCode));

                var employees = common.GetEmployeeNameAndPositionInfo(new List<int> { 1, 2 }, Languages.Arabic).OrderBy(e => e.EmployeeCode).ToList();
                Assert.Equal(new[] { "سارة", "عمر" }, employees.Select(e => e.EmployeeName));
                Assert.Equal(("رئيس", "مبيعات", "P2"), (employees[1].PositionName, employees[1].DepartmentName, employees[1].PositionCode));
                // An empty code list gives an empty result rather than an error; the same holds
                // for GetSecurityUserInfo below.
                Assert.Empty(common.GetEmployeeNameAndPositionInfo(new List<int>(), Languages.Arabic));

                var info = Assert.Single(common.GetSecurityUserInfo(new List<int> { 12 }, Languages.English));
                Assert.Equal(("hadi", "Clerk", "Audit"), (info.UserName, info.PositionName, info.DepartmentName));
                Assert.Empty(common.GetSecurityUserInfo(new List<int>(), Languages.English));

                var template = common.GetEmailTemplate(4);
                Assert.Equal(("Rate", "Please rate", 9, 4), (template.Subject, template.Body, template.SubjectAppendCode, template.EmailTemplateTypeCode));
                // Templates are looked up by type code, so type 5, which has no template, yields
                // null.
                Assert.Null(common.GetEmailTemplate(5));

                // Evaluation type 2 is not active and is left out.
                Assert.Equal(1, Assert.Single(common.GetEvaluationTypes()).AppEvaluationTypeCode);
                var degrees = common.GetDegrees().OrderBy(d => d.LookupCode).ToList();
                // The two AppEvaluationRating labels come back as lookup codes 1 and 5, and the
                // 'Other' label is dropped.
                Assert.Equal(new int?[] { 1, 5 }, degrees.Select(d => d.LookupCode));
                Assert.Equal(("Excellent", "ممتاز"), (degrees[1].LookupName, degrees[1].LookupNameAr));

                var notification = new Notification { NotificationTypeCode = 2, Subject = "Rate", Body = "Please rate", CreatedBy = 10, CreationDate = new DateTime(2026, 1, 2) };
                notification.NotificationUsers.Add(new NotificationUser { UserCode = 10 });
                notification.NotificationUsers.Add(new NotificationUser { UserCode = 12 });
                common.AddNotification(notification);
                // Three rows: the notification and its two user rows.
                Assert.Equal(3, unitOfWork.Commit());
            }

            using (var context = db.NewContext())
            {
                // Read back through a fresh context with the users included, so the check sees
                // persisted rows only.
                var saved = context.Notifications.Include(n => n.NotificationUsers).Single();
                Assert.Equal("Rate", saved.Subject);
                Assert.Equal(new[] { 10, 12 }, saved.NotificationUsers.Select(u => u.UserCode).OrderBy(c => c));
            }
        }

        /// <summary>
        /// The ConfigParameter lookup returns the stored string for a known key and null for an
        /// unknown one.
        /// </summary>
        [Fact]
        public void ConfigParameterValueByKeyOrNullWhenMissing()
        {
            var db = new TestDatabase();
            RunSql(db, "INSERT INTO ConfigParameter VALUES ('WFMaxUserTypeIndex', '4');");

            using (var unitOfWork = db.NewUnitOfWork())
            {
                Assert.Equal("4", unitOfWork.ConfigParameterRepository.GetConfigParameterValueByKey(ConfigParametersKeys.WFMaxUserTypeIndex));
                Assert.Null(unitOfWork.ConfigParameterRepository.GetConfigParameterValueByKey("NoSuchKey"));
            }
        }
    }
}
