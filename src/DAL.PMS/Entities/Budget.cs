/*
 * Plain data class for a budget row keyed by SerialAuto. Every other field is nullable, so a row
 * may carry only part of its year, period, codes and amounts.
 */
namespace DAL.PMS.Entities
{
    public class Budget
    {
        public int SerialAuto { get; set; }
        public int? PYear { get; set; }
        public byte? Period { get; set; }
        public string? SectionCode { get; set; }
        public string? PositionCode { get; set; }
        public int? Budget1 { get; set; }
        public string? Acc { get; set; }
        public string? Center { get; set; }
        public string? ACCHours { get; set; }
        public int? Actual { get; set; }
        public int? Cagual_Actual { get; set; }
        /// <summary>
        /// The local and foreign amounts are doubles, unlike the int Budget1, Actual and
        /// Cagual_Actual fields.
        /// </summary>
        public double? BudgetLocal { get; set; }
        public double? BudgetForeigner { get; set; }
        public double? ActualLocal { get; set; }
        public double? ActualForeigner { get; set; }
    }
}
