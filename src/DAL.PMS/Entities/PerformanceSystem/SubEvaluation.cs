/*
 * Sub-evaluation with audit data and optional Name and Arabic_Name. Setting details, setting
 * employees and period details all refer to it by SubEvaluationCode.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class SubEvaluation : IAudit
    {
        public int SubEvaluationCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
