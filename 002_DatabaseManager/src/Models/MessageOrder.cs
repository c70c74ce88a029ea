/*
 * Link row tying a message to an order, keyed on the pair with OrderId first, recording who
 * created the link and when.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGE_ORDER")]
    public class MessageOrder
    {
        [Key]
        [Column("MESSAGE_ID", Order = 1)]
        public int MessageId { get; set; }

        [Key]
        [Column("ORDER_ID", Order = 0)]
        public int OrderId { get; set; }

        [Column("CREATED_BY")]
        [StringLength(500)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Non-nullable here, so an unset value is DateTime.MinValue, not null.
        /// </summary>
        [Column("CREATED_DATE")]
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Virtual, so EF can lazy-load the order when proxies are enabled.
        /// </summary>
        [ForeignKey("OrderId")]
        public virtual Order OrderMetadata { get; set; }

        [IgnoreDataMember]
        [ForeignKey("MessageId")]
        public MessageBase MessageBase { get; set; }
    }
}
