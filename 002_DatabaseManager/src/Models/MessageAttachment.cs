/*
 * Link row between a message and an attachment document, with a composite key, a creator stamp and
 * navigation to both sides.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGE_ATTACHMENT")]
    public class MessageAttachment
    {
        [Key]
        [Column("MESSAGE_ID", Order = 1)]
        public int MessageId { get; set; }

        /// <summary>
        /// Order = 0 puts AttachmentId first in the composite key, ahead of MessageId, so Find
        /// takes the attachment id first.
        /// </summary>
        [Key]
        [Column("ATTACHMENT_ID", Order = 0)]
        public int AttachmentId { get; set; }

        [Column("CREATED_BY")]
        [StringLength(500)]
        public string CreatedBy { get; set; }

        [Column("CREATED_DATE")]
        public DateTime? CreatedDate { get; set; }

        [ForeignKey("AttachmentId")]
        public virtual DocumentMetadata DocumentMetadata { get; set; }

        [IgnoreDataMember]
        [ForeignKey("MessageId")]
        public MessageBase MessageBase { get; set; }
    }
}
