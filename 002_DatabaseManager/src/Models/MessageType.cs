/*
 * Maps a message type row keyed by a code of at most five characters, the same width as
 * MessageTypeCode in MessageStatus and MessageBase.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGE_TYPE")]
    public class MessageType
    {
        [Key]
        [Column("CODE")]
        [StringLength(5)]
        public string Code { get; set; }

        [Column("NAME")]
        [StringLength(500)]
        public string Name { get; set; }

        [Column("DESCRIPTION")]
        [StringLength(4000)]
        public string Description { get; set; }
    }
}
