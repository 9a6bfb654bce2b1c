/*
 * Plain data record keyed by a byte GeneralTypeCode, with optional names, an overtime rate and a
 * manager code.
 */
namespace DAL.PMS.Entities
{
    public class GeneralType
    {
        public byte GeneralTypeCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public double? OverTimeRate { get; set; }
        public int? ManagerCode { get; set; }
    }
}
