/*
 * Records one status change of a message: old and new status codes, a note, and who made the
 * change and when, keyed by LogId and MessageId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGE_STATUSLOG")]
    public class MessageStatusLog
    {
        [NotMapped]
        public const string SequenceName = "MESSAGE_STATUS_LOG_SEQ";

        [Key]
        [Column("MESSAGE_ID", Order = 1)]
        public int MessageId { get; set; }

        /// <summary>
        /// LogId leads the composite key (Order = 0), and MessageId comes second.
        /// </summary>
        [Key]
        [Column("LOG_ID", Order = 0)]
        public int LogId { get; set; }

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        [Column("MODIFIED_BY")]
        [StringLength(500)]
        public string ModifiedBy { get; set; }

        [Column("MODIFIED_DATE")]
        public DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Both status codes are limited to 5 characters, which EF validation checks on save.
        /// </summary>
        [Column("NEW_STATUS_CODE")]
        [StringLength(5)]
        public string NewStatusCode { get; set; }

        [Column("OLD_STATUS_CODE")]
        [StringLength(5)]
        public string OldStatusCode { get; set; }

        [IgnoreDataMember]
        [ForeignKey("MessageId")]
        public MessageBase MessageBase { get; set; }
    }
}
