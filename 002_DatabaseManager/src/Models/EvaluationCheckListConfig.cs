/*
 * Maps configurable evaluation checklist entries with a sort order, text and a parked flag, keyed
 * by the ID inherited from Aggregate, which callers assign. SequenceName names the database
 * sequence for that ID. StateText is an unmapped string, and State turns it into an EF
 * EntityState.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.EVALUATIONCHECKLIST_CONFIG")]
    public class EvaluationCheckListConfig : Aggregate
    {
        [NotMapped]
        public const string SequenceName = "EVALUATIONCHECKLIST_CONFIG_SEQ";

        [Column("SORTING")] public int Sorting { get; set; }
        [Column("TEXT")] public string Text { get; set; }
        [Column("PARKED")] public bool Parked { get; set; }

        [NotMapped] public string StateText { get; set; }
        [NotMapped, JsonIgnore]
        public EntityState State
        {
            get
            {
                // The match is case-sensitive: null or unknown text such as "added" gives
                // Unchanged, while "Deleted" gives Deleted.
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
