/*
 * Entity with key EvaluationTypeElementCategoryCode and the non-nullable creation columns
 * CreatedBy and CreationDate.
 */
using System;

namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationTypeElementCategory
    {
        public int EvaluationTypeElementCategoryCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
