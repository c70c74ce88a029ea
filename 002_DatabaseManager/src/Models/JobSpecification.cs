/*
 * Maps a job specification row for a piece of equipment: name, alternative code, interval and its
 * unit code, responsible and executing department codes, downtime with its code, and control type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T29JOBB_SPESIFIKASJON")]
    public class JobSpecification
    {
        /// <summary>
        /// Keys are not generated by the database, so Id must be assigned before an insert.
        /// </summary>
        [Key]
        [Column("OBJECTID")]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        [Column("OVSKRIFT")]
        public string Name { get; set; }

        [Column("ALTJOBB_K")]
        public string AlternativeCode { get; set; }

        [Column("OBJID")]
        public int EquipmentId { get; set; }

        [Column("TIDANT_FORF")]
        public int? Interval { get; set; }

        [Column("HVATID_FORF")]
        public string IntervalUnitCode { get; set; }

        [Column("JOBBKAT_K")]
        public string ResponsibleDepartmentCode { get; set; }

        [Column("UTF_AVD")]
        public string ExecutingDepartmentCode { get; set; }

        [Column("NEDETID")]
        public int? DownTime { get; set; }

        [Column("NED_ENH")]
        public string DownTimeCode { get; set; }

        [Column("STYRINGSTYPE")]
        public string ControlType { get; set; }

        /// <summary>
        /// Not a column, so no query ever fills it; it stays 0 until code sets it.
        /// </summary>
        [NotMapped]
        public int TimesExecuted { get; set; }
    }
}
