/*
 * Maps project lookup rows keyed by a reference of up to 30 characters, with a name and a
 * one-character status.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T112DOK_PROSJEKT")]
    public class ProjectCode
    {
        [Key]
        [Column("PROSJ_REF")][StringLength(30)] public string Code { get; set; }
        [Column("PROSJ_NAVN")][StringLength(255)] public string Name { get; set; }
        [Column("STATUS")][StringLength(1)] public string Status { get; set; }
    }
}
