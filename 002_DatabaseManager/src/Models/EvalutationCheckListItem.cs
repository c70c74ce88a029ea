/*
 * A checklist row tied to a budget message through MessageId, with sort order, text and three
 * flags. It also holds a StateText string that the State property turns into an Entity Framework
 * EntityState.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.EVALUATIONCHECKLIST")]
    public class EvalutationCheckListItem : Aggregate
    {
        [NotMapped]
        public const string SequenceName = "EVALUATIONCHECKLIST_SEQ";

        [Column("SORTING")]
        public int Sorting { get; set; }

        [Column("MESSAGE_ID")]
        [Required]
        public int MessageId { get; set; }

        [Column("TEXT")]
        public string Text { get; set; }

        [Column("CHECKED")]
        public bool Checked { get; set; }

        [Column("EXECUTED")]
        public bool Executed { get; set; }

        [Column("NOT_EXECUTED")]
        public bool NotExecuted { get; set; }

        /// <summary>
        /// Hidden from serializers that honor IgnoreDataMember, so a serialized item does not carry
        /// its parent message.
        /// </summary>
        [IgnoreDataMember]
        [ForeignKey("MessageId")]
        public BudgetMessage BudgetMessage { get; set; }

        [NotMapped]
        public string StateText { get; set; }

        /// <summary>
        /// Read-only and ignored by JSON, so only StateText travels in JSON, and State is derived
        /// from it on each read.
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        public EntityState State
        {
            get
            {
                // Null text becomes "Unchanged". Matching is case-sensitive, so "added", or any
                // unknown text, also yields Unchanged.
                switch (StateText ?? "Unchanged")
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
