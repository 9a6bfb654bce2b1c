/*
 * Child row of Curve, linked by its CurveCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class Curvedlevel
    {
        public int CurvedlevelCode { get; set; }
        public int CurveCode { get; set; }
    }
}
