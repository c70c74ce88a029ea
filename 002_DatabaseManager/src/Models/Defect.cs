/*
 * Maps defect rows keyed by an ID the application supplies, since the database does not generate
 * it; equipment ID, date and status are plain columns with no navigation properties declared.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T119FEIL")]
    public class Defect
    {
        [Key]
        [Column("OBJECTID")]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }
        
        [Column("NAVN")]
        public string Name { get; set; }

        [Column("OBJID")]
        public int EquipmentId { get; set; }

        [Column("DATO")]
        public DateTime DefectDate { get; set; }

        [Column("STATUS")]
        public string StatusCode { get; set; }


    }
}
