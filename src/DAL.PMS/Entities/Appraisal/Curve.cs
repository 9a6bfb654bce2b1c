/*
 * Entity with creation audit columns whose Curvedlevels are the rows that share its CurveCode.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.Entities.Appraisal
{
    public class Curve
    {
        public int CurveCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }

        #region Relations
        public virtual ICollection<Curvedlevel> Curvedlevels { get; set; }
        #endregion
    }
}
