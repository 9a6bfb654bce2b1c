/*
 * Entity with creation audit columns and five virtual child collections, each filled lazily from
 * the rows of one child type whose AppraisalElementCode matches this element's key.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalElement
    {
        public int AppraisalElementCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string? CreationDateHijri { get; set; }

        #region Relations
        /// <summary>
        /// Every child type holds AppraisalElementCode, the property the context binds as the
        /// foreign key for all five collections.
        /// </summary>
        public virtual ICollection<AppraisalElementCategory> AppraisalElementCategories { get; set; }
        public virtual ICollection<AppraisalElementSection> AppraisalElementSections { get; set; }
        public virtual ICollection<AppraisalElementLevel> AppraisalElementLevels { get; set; }
        public virtual ICollection<AppraisalElementPosition> AppraisalElementPositions { get; set; }
        public virtual ICollection<AppraisalElementEmployee> AppraisalElementEmployees { get; set; }
        #endregion
    }
}
