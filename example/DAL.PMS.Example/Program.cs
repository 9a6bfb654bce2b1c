// Uses the DAL on the SQL Server stand-in: creates a database in a temporary file, seeds a small
// organisation, and prints what the repositories of a UnitOfWork give back.
using DAL.PMS;
using DAL.PMS.ApplicationContext;
using DAL.PMS.Entities;
using DALTATO.Dapper;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using SqlServerStandIn;

// Arabic names are printed below, so the console is switched to UTF-8 before any output.
Console.OutputEncoding = System.Text.Encoding.UTF8;
// A fresh GUID per run keeps each run on its own empty database file, which the last line deletes
// again.
var file = Path.Combine(Path.GetTempPath(), $"pms-example-{Guid.NewGuid()}.db");
var connectionString = $"Data Source={file}";
// EF Core and the raw SQL calls below share this one connection string, so both read and write the
// same file.
var options = new DbContextOptionsBuilder<PMSContext>().UseSqlite(connectionString).Options;

// The larger program points these at SQL Server; here they name the stand-in's file.
ConnectionManager.BranchConnectionString = connectionString;
// Both settings are static, so they are assigned before the seeding and the queries that follow.
DapperDataLayer.ConnectionFactory = StandInDatabase.Open;

// The seeding context is disposed here, so the later UnitOfWork gets a fresh context and its reads
// come from the file rather than from entities this one still tracks.
using (var context = new PMSContext(options))
{
    // EnsureCreated builds the tables from the model that OnModelCreating produces; on this new
    // file it creates them, because it does nothing when the database already exists.
    context.Database.EnsureCreated();
    // Rows are tied together by codes, not object links: employees name V1, D1 and S1 or S2, and
    // each security user's EmployeeCode names a seeded employee, so a changed code must be changed
    // in every row that repeats it.
    context.AddRange(
        new Division { DivisionCode = "V1", Name = "Operations", Arabic_Name = "العمليات", MandatoryLocation = 1 },
        new Department { DepartmentCode = "D1", Name = "Sales", Arabic_Name = "المبيعات", DivisionCode = "V1", ManagerCode = 1 },
        new Section { SectionCode = "S1", Name = "Retail", Arabic_Name = "التجزئة", DepartmentCode = "D1", Closed = false, ManagerCode = 2 },
        new Section { SectionCode = "S2", Name = "Wholesale", Arabic_Name = "الجملة", DepartmentCode = "D1", Closed = false, ManagerCode = 1 },
        new Position { PositionCode = "P1", Name = "Sales manager", Arabic_Name = "مدير المبيعات" },
        new Position { PositionCode = "P2", Name = "Sales clerk", Arabic_Name = "موظف مبيعات" },
        Employee(1, "Mona Saleh", "منى صالح", "S2", "P1", null),
        Employee(2, "Omar Aziz", "عمر عزيز", "S1", "P2", 1),
        Employee(3, "Sara Nabil", "سارة نبيل", "S1", "P2", 2),
        new SecurityUser { SecurityUserCode = 101, Name = "mona", Arabic_Name = "منى", EmployeeCode = 1, IsActive = true },
        new SecurityUser { SecurityUserCode = 102, Name = "omar", Arabic_Name = "عمر", EmployeeCode = 2, IsActive = true },
        new PenaltiesList { PenaltyCode = 1, Name = "Late arrival", Arabic_Name = "تأخر" },
        new PenaltiesList { PenaltyCode = 2, Name = "Absence", Arabic_Name = "غياب" });
    // One SaveChanges writes every row; each EmployeesExtend takes its EmployeeExtendCode from its
    // employee's EmployeeCode through the one-to-one mapping in PMSContext.
    context.SaveChanges();
}

// Tables read only by raw SQL: created by the library's script, seeded with plain SQL.
StandInDatabase.RunScript(connectionString, Path.Combine(AppContext.BaseDirectory, "DAL.PMS", "Scripts", "RawSqlTables.sql"));
// The VALUES lists name no columns, so each tuple must follow the column order the script gives
// these tables; the ConfigParameter value is stored as the text '3'.
DapperDataLayer.Execute(connectionString, @"
    INSERT INTO Reports VALUES (1, 'Evaluation summary', 'ملخص التقييم'), (2, 'KPI results', 'نتائج المؤشرات');
    INSERT INTO ReportsAppModules VALUES (1, 8), (2, 8);
    INSERT INTO LabelsName VALUES ('AppEvaluationRating1', 'Poor', 'ضعيف'), ('AppEvaluationRating2', 'Fair', 'مقبول'),
        ('AppEvaluationRating3', 'Good', 'جيد'), ('AppEvaluationRating4', 'Very good', 'جيد جدا'), ('AppEvaluationRating5', 'Excellent', 'ممتاز');
    INSERT INTO ConfigParameter VALUES ('WFMaxUserTypeIndex', '3');");

using (var unitOfWork = new UnitOfWork(new PMSContext(options)))
{
    Console.WriteLine("Sections of location 1:");
    // 1 is the same value given as MandatoryLocation to division V1, the only division seeded.
    foreach (var section in unitOfWork.SectionRepo.GetSections(1))
        Console.WriteLine($"  {section.Name} | {section.Arabic_Name}");

    Console.WriteLine("Penalties list:");
    foreach (var penalty in unitOfWork.PenaltiesListRepo.GetPenalitiesList())
        Console.WriteLine($"  {penalty.Name} | {penalty.Arabic_Name}");

    var common = unitOfWork.PerformanceSysCommonRepo;
    Console.WriteLine("Reports of module 8:");
    foreach (var report in common.GetReports())
        Console.WriteLine($"  {report.ReportCode}: {report.Name} | {report.Arabic_Name}");

    foreach (var language in new[] { Languages.Arabic, Languages.English })
    {
        Console.WriteLine($"Security users of department D1 ({language}):");
        // Of the three seeded employees only 1 and 2 have security users, 101 and 102, and all
        // three are in department D1.
        foreach (var user in common.GetSecurityUserByDepartmentCode(language, "D1"))
            Console.WriteLine($"  {user.SecurityUserCode}: {user.UserName}, {user.PositionName}");
    }

    Console.WriteLine("Rating degrees:");
    // Sorting by LookupCode fixes the print order of the five seeded labels, whatever order
    // GetDegrees returns them in.
    foreach (var degree in common.GetDegrees().OrderBy(d => d.LookupCode))
        Console.WriteLine($"  {degree.LookupCode}: {degree.LookupName} | {degree.LookupNameAr}");

    Console.WriteLine($"Config {ConfigParametersKeys.WFMaxUserTypeIndex} = {unitOfWork.ConfigParameterRepository.GetConfigParameterValueByKey(ConfigParametersKeys.WFMaxUserTypeIndex)}");
}

// Pooled SQLite connections keep the file open, so the pools are cleared first; without this
// File.Delete can fail while a handle is still held.
SqliteConnection.ClearAllPools();
File.Delete(file);

// Every employee is put in V1 and D1, and managerCode goes to the EmployeesExtend row: Employee(3,
// ..., 2) gives employee 3 ManagerCode 2, while employee 1, passed null, has none.
static Employee Employee(int code, string name, string arabicName, string sectionCode, string positionCode, int? managerCode) => new Employee
{
    EmployeeCode = code, Name = name, Arabic_Name = arabicName, DivisionCode = "V1", DepartmentCode = "D1", SectionCode = sectionCode,
    PositionCode = positionCode, Active = true, EmployeesExtend = new EmployeesExtend { ManagerCode = managerCode }
};
