/*
 * Lookup of job status codes keyed by the code string, with two description columns;
 * Order.JobStatus references it through StatusCode and reads DescriptionNo.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.JTJOBBSTATUSNAVN")]
    public class JobStatusName
    {
        [Key]
        [Column("KODE")]
        public string Code { get; set; }

        [Column("BESKRIVELSE_NO")]
        public string DescriptionNo { get; set; }

        [Column("BESKRIVELSE_EN")]
        public string DescriptionEn { get; set; }
    }
}
