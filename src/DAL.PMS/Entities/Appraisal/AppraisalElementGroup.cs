/*
 * Entity whose Audit is the owned CreateModify type, stored as columns of this entity's own table.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.Appraisal
{
    public class AppraisalElementGroup
    {
        public int AppraisalElementGroupCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
