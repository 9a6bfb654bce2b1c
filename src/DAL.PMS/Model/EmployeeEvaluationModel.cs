/*
 * Read model pairing an employee and a sub-evaluation code with display names for the employee,
 * department, position, period and sub-evaluation, and a decimal KPIPercentage.
 */
namespace DAL.PMS.Model
{
    public class EmployeeEvaluationModel
    {
        public int EmployeeCode { get; set; }
        public int AppraisalEmployeeSubEvaluationCode { get; set; }
        public string? EmployeeName { get; set; }
        public string? DepartmentName { get; set; }
        public string? PositionName { get; set; }
        public string? PeriodName { get; set; }
        public string? SubEvaluationName { get; set; }
        public decimal KPIPercentage { get; set; }
    }
}
