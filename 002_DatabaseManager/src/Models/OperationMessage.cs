/*
 * Adds operation-specific columns to MessageBase in a separate detail table, joined to the base
 * table by key under Entity Framework table-per-type mapping.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.OPERATION_MESSAGE_DETAIL")]
    public class OperationMessage : MessageBase
    {
        [NotMapped]
        public const string MessageType = "OPS";

        [Column("REGISTER_AS_ERROR")]
        public bool RegisterAsError { get; set; }

        public virtual ICollection<MessageDefect> AssosicatedDefects { get; set; }
    }
}
