/*
 * Entity with a single integer key and no other fields or relations.
 */
namespace DAL.PMS.Entities.PerformanceSystem
{
    public class MeasureToolType
    {
        public int MeasureToolTypeCode { get; set; }
    }
}
