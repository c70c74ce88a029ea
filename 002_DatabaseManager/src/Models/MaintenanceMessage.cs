/*
 * A MessageBase subtype adding object description and object-missing columns in its own table;
 * MessageType holds its code "MAIN".
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MAINTENANCE_MESSAGE_DETAIL")]
    public class MaintenanceMessage : MessageBase
    {
        [NotMapped]
        public const string MessageType = "MAIN";

        [Column("OBJECT_DESCRIPTION")]
        public string ObjectDescription { get; set; }

        [Column("OBJECT_MISSING")]
        public string ObjectMissing { get; set; }
    }
}
