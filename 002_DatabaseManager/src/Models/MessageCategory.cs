/*
 * Maps message categories with a description, a project code column and an activated flag on top
 * of CreatedModifiedBase. The unmapped StateText carries a state name, and State converts it to an
 * EF EntityState while being left out of JSON output.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGECATEGORY")]
    public class MessageCategory : CreatedModifiedBase
    {
        [Key]
        [Column("CODE")] public string Code { get; set; }
        [Column("DESCRIPTION")] public string Description { get; set; }
        [Column("PROJECTCODE")] public string ProjectCode { get; set; }
        [Column("ACTIVATED")] public bool Activated { get; set; }

        [NotMapped] public string StateText { get; set; }
        [NotMapped, JsonIgnore]
        public EntityState State
        {
            get
            {
                // Only exact, case-sensitive names match, and null or unknown text falls back to
                // Unchanged, so "Detached" gives Detached but "detached" gives Unchanged.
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
