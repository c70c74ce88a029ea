/*
 * Links messages to defects through a composite key ordered defect ID then message ID, so each
 * pair appears once, and records the creator and creation time. Only data-contract serialization
 * skips the message navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGE_DEFECT")]
    public class MessageDefect
    {
        [Key]
        [Column("MESSAGE_ID", Order = 1)] public int MessageId { get; set; }

        [Key]
        [Column("DEFECT_ID", Order = 0)] public int DefectId { get; set; }

        [Column("CREATED_BY")] [StringLength(500)] public string CreatedBy { get; set; }
        [Column("CREATED_DATE")] public DateTime CreatedDate { get; set; }

        [ForeignKey("DefectId")]
        public Defect Defect { get; set; }

        [IgnoreDataMember]
        [ForeignKey("MessageId")]
        public OperationMessage OperationMessage { get; set; }
    }
}
