/*
 * Maps a personnel category lookup row keyed by a code of up to ten characters, the width
 * ResourceEstimate uses for PersonelCategoryCode.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T41PERSONELL_KATEGORI")]
    public class PersonelCategoryCode
    {
        [Key]
        [Column("PERSKAT_K")]
        [StringLength(10)]
        public string Code { get; set; }

        [Column("BESKRIVELSE_NO")]
        [StringLength(255)]
        public string Description { get; set; }

        /// <summary>
        /// Both single-character flags are plain strings, and nothing here restricts their values.
        /// </summary>
        [Column("INTERN_TIME")]
        [StringLength(1)]
        public string InternalHours { get; set; }

        [Column("STATUS")]
        [StringLength(1)]
        public string Status { get; set; }

        [Column("PRIS")]
        public decimal Price { get; set; }
    }
}
