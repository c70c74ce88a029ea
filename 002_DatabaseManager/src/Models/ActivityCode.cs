/*
 * Maps rows of an activity-code table to an entity keyed by Code (at most ten characters), with a
 * description plus company and person code columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T154AKTIVITETSKODE")]
    public class ActivityCode
    {
        [Key]
        [Column("KODE")][StringLength(10)] public string Code { get; set; }
        [Column("NAVN")][StringLength(255)] public string Description { get; set; }
        [Column("FIRMA_K")][StringLength(30)] public string CompanyCode { get; set; }
        [Column("PERSON_K")][StringLength(10)] public string PersonCode { get; set; }

    }
}
