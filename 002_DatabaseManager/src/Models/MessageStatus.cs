/*
 * Maps a status row whose key combines Code and MessageTypeCode, so each message type carries its
 * own set of status codes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGE_STATUS")]
    public class MessageStatus
    {
        [Key]
        [Column("CODE", Order = 0)]
        [StringLength(5)]
        public string Code { get; set; }

        [Key]
        [Column("MESSAGE_TYPE_CODE", Order = 1)]
        [StringLength(5)]
        public string MessageTypeCode { get; set; }

        [Column("DESCRIPTION")]
        [StringLength(4000)]
        public string Description { get; set; }

        /// <summary>
        /// Reuses the key column MessageTypeCode as the foreign key to MessageType.
        /// </summary>
        [ForeignKey("MessageTypeCode")]
        public virtual MessageType MessageType { get; set; }

    }
}
