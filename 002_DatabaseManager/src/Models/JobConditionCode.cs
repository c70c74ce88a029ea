/*
 * Maps job-condition lookup rows; IsActive is true only for status exactly "A", so null, "a" or
 * any other status counts as inactive.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T123OMSTENDIGHET")]
    public class JobConditionCode
    {
        [Key]
        [Column("OMSTENDIG_K")] public string Code { get; set; }
        [Column("BESKRIVELSE_NO")] public string Description { get; set; }

        [Column("STATUS_K")] public string StatusCode { get; set; }
        // Code for isActive
        public bool IsActive() => StatusCode == "A";

    }
}
