/*
 * Entity with key EvaluationTypeCode and creation audit columns, of which only CreationDateHijri
 * is nullable.
 */
using System;

namespace DAL.PMS.Entities.Appraisal
{
    public class EvaluationType
    {
        public int EvaluationTypeCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string? CreationDateHijri { get; set; }
    }
}
