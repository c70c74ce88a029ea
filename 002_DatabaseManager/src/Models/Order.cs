/*
 * Maps a job history order row: status code and dates, name, equipment, responsible person and
 * category. It also links to its job status name and an optional job specification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T24JOBB_HISTORIKK")]
    public class Order
    {
        [Key]
        [Column("OBJECTID")]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        [Column("STATUS_K")]
        public string StatusCode { get; set; }

        [Column("STATUSDATO")]
        public DateTime? StatusDate { get; set; }

        [Column("PLAN_DATO")]
        public DateTime? PlannedDate { get; set; }

        [Column("PABEGYNT_DATO")]
        public DateTime? StartedDate { get; set; }

        [Column("FORF_DATO")]
        public DateTime? PreferredStartDate { get; set; }

        [Column("NAVN")]
        public string Name { get; set; }

        [Column("ALTJOBB_K")]
        public string AlternativeCode { get; set; }

        [Column("SYSTEMSTATUS")]
        public string SystemStatusCode { get; set; }

        /// <summary>
        /// Has no setter, so it is not mapped. It prefixes "SYS", so a SystemStatusCode of "2"
        /// gives "SYS2" and null gives just "SYS".
        /// </summary>
        public string SystemStatusCodeFk => "SYS" + SystemStatusCode;

        [Column("OBJID")]
        public int EquipmentId { get; set; }

        [Column("ANSVARLIG")]
        public string Responsible { get; set; }

        [Column("KATEGORI")]
        public string Category { get; set; }

        [Column("BESTILLING")]
        public string OrderFlag { get; set; }

        [Column("JOBBSPES_K")]
        public string SpecificationCode { get; set; }

        /// <summary>
        /// Not virtual, so EF6 will not lazy-load it; it stays null unless loaded with the order,
        /// for example by Include.
        /// </summary>
        [ForeignKey("StatusCode")]
        public JobStatusName JobStatus { get; set; }

        /// <summary>
        /// Yields null instead of throwing when JobStatus is not loaded.
        /// </summary>
        public string JobStatusDescription => JobStatus?.DescriptionNo;

        [Column("JS_OBJECTID")]
        public int? JobSpecificationId { get; set; }
    }
}
