/*
 * Maps a user account row keyed by a user id of at most ten characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T11BRUKER")]
    public class User
    {
        [Key]
        [StringLength(10)]
        [Column("BRUKERID")]
        public string UserId { get; set; }

        /// <summary>
        /// Required rejects null and, by default, empty strings during validation; Email and Status
        /// may be empty.
        /// </summary>
        [Required]
        [StringLength(255)]
        [Column("NAVN")]
        public string Name { get; set; }

        [StringLength(255)]
        [Column("EPOST")]
        public string Email { get; set; }

        [StringLength(255)]
        [Column("STATUS")]
        public string Status { get; set; }
    }
}
