/*
 * Entity with key PromotionStatusCode and the non-nullable CreatedBy and CreationDate columns.
 */
using System;

namespace DAL.PMS.Entities.Appraisal
{
    public class PromotionStatus
    {
        public int PromotionStatusCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
