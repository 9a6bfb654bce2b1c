using System;

namespace DAL.PMS.Entities.Appraisal
{
    /// <summary>
    /// Entity with key EvaluationTypeEmployeeElementCode and the non-nullable creation columns
    /// CreatedBy and CreationDate.
    /// </summary>
    public class EvaluationTypeEmployeeElement
    {
        public int EvaluationTypeEmployeeElementCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
