/*
 * Holds only a creator code and a creation date, without the modification fields that CreateModify
 * has.
 */
using System;

namespace SharedKernel.Global.Entities
{
    public class Creation
    {
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
