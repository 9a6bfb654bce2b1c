/*
 * Entity keyed by AppraisallevelCode, whose lowercase l follows the class name the key is built
 * from.
 */
using System;

namespace DAL.PMS.Entities.Appraisal
{
    public class Appraisallevel
    {
        public int AppraisallevelCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
