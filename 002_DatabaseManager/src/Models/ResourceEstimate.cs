/*
 * Maps an hour estimate for one personnel category on a budget message, and carries a StateText
 * string that State turns into an Entity Framework EntityState. StateText is serialized but not
 * stored, while State is neither.
 */
using Newtonsoft.Json;
using System.Data.Entity;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.RESOURCE_ESTIMATE")]
    public class ResourceEstimate : Aggregate
    {
        [NotMapped]
        public new const string SequenceName = "RESOURCE_ESTIMATE_SEQ";

        [Column("MESSAGE_ID")]
        [Required]
        public int MessageId { get; set; }

        [Column("PERSONEL_CATEGORY_CODE")]
        [StringLength(10)]
        public string PersonelCategoryCode { get; set; }

        /// <summary>
        /// Stored as a double, so fractional estimates such as 7.5 hours are kept.
        /// </summary>
        [Column("ESTIMATED_HOURS")]
        public double EstimatedHours { get; set; }

        [Column("DEPARTMENT_CODE")]
        [StringLength(10)]
        public string DepartmentCode { get; set; }

        /// <summary>
        /// Not virtual, so Entity Framework does not lazy-load it; it must be included or attached
        /// explicitly.
        /// </summary>
        [ForeignKey("MessageId")]
        [IgnoreDataMember]
        public BudgetMessage BudgetMessage { get; set; }

        [ForeignKey("PersonelCategoryCode")]
        public virtual PersonelCategoryCode PersonelCategory { get; set; }

        [NotMapped]
        public string StateText { get; set; }

        [NotMapped]
        [JsonIgnore]
        public EntityState State
        {
            get
            {
                // Null falls back to Unchanged. Matching is exact and case-sensitive, so "added"
                // or any unknown text also yields Unchanged.
                switch (StateText ?? "Unchanged")
                {
                    case "Added": return EntityState.Added;
                    case "Deleted": return EntityState.Deleted;
                    case "Detached": return EntityState.Detached;
                    case "Modified": return EntityState.Modified;
                    case "Unchanged": return EntityState.Unchanged;
                    default: return EntityState.Unchanged;
                }
            }
        }
    }
}
