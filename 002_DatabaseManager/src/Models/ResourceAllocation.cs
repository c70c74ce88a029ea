/*
 * Hours allocated to a budget message for one month and year. StateText carries the EntityState
 * the row should get, exposed through the read-only State property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.RESOURCE_ALLOCATION")]
    public class ResourceAllocation : Aggregate
    {
        [NotMapped]
        public const string SequenceName = "RESOURCE_ALLOCATION_SEQ";

        [Column("MESSAGE_ID")]
        [Required]
        public int MessageId { get; set; }

        [Column("MONTH")]
        public int Month { get; set; }

        [Column("YEAR")]
        public int Year { get; set; }

        /// <summary>
        /// Stored as a double, so fractional hours such as 7.5 are kept.
        /// </summary>
        [Column("HOURS")]
        public double Hours { get; set; }

        /// <summary>
        /// Excluded from serializers that honor IgnoreDataMember, so an allocation serializes
        /// without its parent message.
        /// </summary>
        [IgnoreDataMember]
        [ForeignKey("MessageId")]
        public BudgetMessage BudgetMessage { get; set; }

        [NotMapped]
        public string StateText { get; set; }

        [NotMapped]
        [JsonIgnore]
        public EntityState State
        {
            get
            {
                // Null StateText falls through to default, so null, unknown or differently cased
                // text all give Unchanged, the same outcome as in the checklist item.
                switch (StateText)
                {
                    case "Added":
                        return EntityState.Added;
                    case "Deleted":
                        return EntityState.Deleted;
                    case "Detached":
                        return EntityState.Detached;
                    case "Modified":
                        return EntityState.Modified;
                    case "Unchanged":
                        return EntityState.Unchanged;
                    default:
                        return EntityState.Unchanged;
                }
            }
        }
    }
}
