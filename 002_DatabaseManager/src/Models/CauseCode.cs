/*
 * Maps cause-code lookup rows; IsActive is true only for status exactly "A", so null, lower-case
 * "a" or any other status counts as inactive.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models {
    [Table("DRAVORIA.T124ARSAK")]
    public class CauseCode {
        [System.ComponentModel.DataAnnotations.Key]
        [Column("ARSAK_K")]
        public string Code { get; set; }
        [Column("BESKRIVELSE_NO")]
        public string Description { get; set; }
    
        [Column("STATUS_K")]
        public string StatusCode { get; set; }
        // Code for isActive
        public bool IsActive() => StatusCode == "A";

    }
}
