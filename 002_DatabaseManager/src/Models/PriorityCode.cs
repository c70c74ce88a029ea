/*
 * Maps a priority row keyed by Code and Category together, so one code may appear in several
 * categories; Sorting gives an integer order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.JTPRIORITET")]
    public class PriorityCode
    {
        [Key]
        [Column("KODE", Order = 0)]
        public string Code { get; set; }

        [Key]
        [Column("KATEGORI", Order = 1)]
        public string Category { get; set; }

        [Column("SORTERING")]
        public int Sorting { get; set; }

        [Column("LEDETEKST_NO")]
        public string Description { get; set; }

    }
}
