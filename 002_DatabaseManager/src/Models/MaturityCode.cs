/*
 * Maps maturity codes with a description and an activated flag on top of CreatedModifiedBase.
 * StateText is not mapped and is read into State, which JSON serialization skips, so only the text
 * form round-trips through JSON.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MATURITYCODE")]
    public class MaturityCode : CreatedModifiedBase
    {
        [Key]
        [Column("CODE")] public string Code { get; set; }
        [Column("DESCRIPTION")] public string Description { get; set; }
        [Column("ACTIVATED")] public bool Activated { get; set; }

        [NotMapped] public string StateText { get; set; }
        [NotMapped, JsonIgnore]
        public EntityState State
        {
            get
            {
                // Matching is case-sensitive; null and any unrecognized text, such as "modified",
                // yield Unchanged, while "Added" yields Added.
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
