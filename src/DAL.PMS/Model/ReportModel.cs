/*
 * Report item with a nullable code and two optional names.
 */
namespace DAL.PMS.Model
{
    public class ReportModel
    {
        public int? ReportCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
    }
}
