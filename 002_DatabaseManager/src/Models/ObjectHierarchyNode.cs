/*
 * Maps one level of an object hierarchy per category, with a label and object type, keyed on
 * category and level.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T200OBJ_HIER")]
    public class ObjectHierarchyNode
    {
        /// <summary>
        /// Part of the key but left out of DataContract and JSON output, so serialized nodes show
        /// only level, description and type.
        /// </summary>
        [Key]
        [Column("KATEGORI", Order = 0)]
        [IgnoreDataMember]
        [JsonIgnore]
        public string Category { get; set; }

        [Key]
        [Column("NIVAA", Order = 1)]
        public int Level { get; set; }

        [Column("LEDETEKST_NO")]
        public string Description { get; set; }

        [Column("OBJTYPE")]
        public string Type { get; set; }
    }
}
