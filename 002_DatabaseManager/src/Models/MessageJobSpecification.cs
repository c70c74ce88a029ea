/*
 * Links messages to job specifications through a composite key ordered job-specification ID then
 * message ID, so each pair is stored once, and records the creator and creation time; the message
 * navigation is hidden from data-contract serialization but not from JSON.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGE_JOBSPECIFICATION")]
    public class MessageJobSpecification
    {
        [Key]
        [Column("MESSAGE_ID", Order = 1)] public int MessageId { get; set; }

        [Key]
        [Column("JOBSPECIFICATION_ID", Order = 0)] public int JobSpecificationId { get; set; }

        [Column("CREATED_BY")] [StringLength(500)] public string CreatedBy { get; set; }
        [Column("CREATED_DATE")] public DateTime CreatedDate { get; set; }

        [ForeignKey("JobSpecificationId")]
        public JobSpecification JobSpecification { get; set; }

        [IgnoreDataMember]
        [ForeignKey("MessageId")]
        public MessageBase MessageBase { get; set; }
    }
}
