/*
 * Holds the creation and modification audit fields; the modification pair is nullable, so a record
 * can carry creation data with no modification data.
 */
using System;

namespace SharedKernel.Global.Entities
{
    public class CreateModify
    {
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
    }
}
