/*
 * Maps one row of the department code table, keyed by its code, with description, status, ordering
 * index, flags and the leader's person and firm codes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T23JOBB_KATEGORI")]
    public class DepartmentCode
    {
        /// <summary>
        /// The string code itself is the primary key, so the caller supplies it, and it is limited
        /// to 10 characters.
        /// </summary>
        [Key]
        [Column("JOBBKAT_K")]
        [StringLength(10)]
        public string Code { get; set; }

        [Column("BESKRIVELSE_NO")]
        [StringLength(255)]
        public string Description { get; set; }

        [Column("STATUS")]
        [StringLength(1)]
        public string Status { get; set; }

        /// <summary>
        /// Non-nullable int, so an unset value is saved as 0.
        /// </summary>
        [Column("INDEKS")]
        public int Index { get; set; }

        [Column("FLAGGED")]
        [StringLength(1)]
        public string Flagged { get; set; }

        [Column("LEDER_PERSON_K")]
        [StringLength(30)]
        public string DepartmentLeaderCode { get; set; }

        [Column("LEDER_FIRMA_K")]
        [StringLength(30)]
        public string DepartmentLeaderFirmCode { get; set; }

        [Column("OWNERDEP")]
        [StringLength(1)]
        public string OwnerDepartment { get; set; }
    }
}
