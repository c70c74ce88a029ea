/*
 * Maps defect status codes to one description column per language; the code is the key, and
 * choosing or falling back between languages is left to callers, since this class holds no such
 * logic.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.JTFEILSTATUSNAVN")]
    public class DefectStatus
    {
        [Key]
        [Column("KODE")] public string Code { get; set; }
        [Column("BESKRIVELSE_NO")] public string DescriptionNo { get; set; }
        [Column("BESKRIVELSE_EN")] public string DescriptionEn { get; set; }
        [Column("BESKRIVELSE_SE")] public string DescriptionSe { get; set; }
        [Column("BESKRIVELSE_DE")] public string DescriptionDe { get; set; }
        [Column("BESKRIVELSE_ES")] public string DescriptionEs { get; set; }
        [Column("BESKRIVELSE_FR")] public string DescriptionFr { get; set; }
    }
}
