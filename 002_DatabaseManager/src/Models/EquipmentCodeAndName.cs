/*
 * Maps equipment naming rows: ten name columns K1N to K10N, a FUNK_STED code, status and category,
 * keyed by OBJID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.V_ANLEGG_NAVN_K1_10")]
    public class EquipmentCodeAndName
    {
        /// <summary>
        /// K1N to K10N carry no Column attribute, so each maps by convention to a column of the
        /// same name.
        /// </summary>
        public string K1N { get; set; }

        public string K2N { get; set; }

        public string K3N { get; set; }

        public string K4N { get; set; }

        public string K5N { get; set; }

        public string K6N { get; set; }

        public string K7N { get; set; }

        public string K8N { get; set; }

        public string K9N { get; set; }

        public string K10N { get; set; }

        [Column("FUNK_STED")]
        public string FunctionalityCode { get; set; }

        [Column("STATUS")]
        [StringLength(10)]
        public string Status { get; set; }

        [Column("KATEGORI")]
        [StringLength(10)]
        public string Category { get; set; }

        [Key]
        [Column("OBJID")]
        public int EquipmentId { get; set; }
    }
}
