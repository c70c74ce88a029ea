/*
 * Maps one row of the department resource estimate table to an Entity Framework entity: estimated
 * hours for a department, optionally narrowed to a personnel category or a person, linked to a
 * budget message. Foreign key attributes tie it to the related person, message, department and
 * category. A state held as text in serialized data is turned into an Entity Framework
 * EntityState.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Runtime.Serialization;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.DEPARTMENT_RESOURCE_ESTIMATE")]
    public class DepartmentResourceEstimate : Aggregate
    {
        [NotMapped]
        public const string SequenceName = "DEP_RES_ESTIMATE_SEQ";

        #region General Properties

        [Column("MESSAGE_ID")]
        [Required]
        public int MessageId { get; set; }

        [Column("DEPARTMENT_CODE")]
        [Required]
        [StringLength(10)]
        public string DepartmentCode { get; set; }

        [Column("PERSONEL_CATEGORY_CODE")]
        [StringLength(10)]
        public string PersonelCategoryCode { get; set; }

        [Column("ESTIMATED_HOURS")]
        public Double EstimatedHours { get; set; }

        [Column("PERSON_CODE")]
        [StringLength(30)]
        public string PersonCode { get; set; }

        [Column("FIRM_CODE")]
        [StringLength(30)]
        public string PersonCompanyCode { get; set; }

        #endregion

        #region Relationship Properties

        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("PersonCompanyCode, PersonCode")]
        public virtual Person Person { get; set; }

        /// <summary>
        /// Only data contract serialization skips this navigation; JSON still includes it, and it
        /// is not virtual, unlike the others.
        /// </summary>
        [IgnoreDataMember]
        [ForeignKey("MessageId")]
        public BudgetMessage BudgetMessage { get; set; }
        [ForeignKey("DepartmentCode")]
        public virtual DepartmentCode Department { get; set; }

        [ForeignKey("PersonelCategoryCode")]
        public virtual PersonelCategoryCode PersonelCategory { get; set; }
        #endregion

        #region Controller Properties

        /// <summary>
        /// This is not stored and is the only form of the state that reaches JSON, since State is
        /// ignored there.
        /// </summary>
        [NotMapped]
        public string StateText { get; set; }
        [NotMapped]
        [JsonIgnore]
        public EntityState State
        {
            get
            {
                // A null value falls back to Unchanged; matching is exact and case-sensitive, so
                // text such as "added" or any unknown value also yields Unchanged.
                switch ((StateText ?? "Unchanged"))
                {
                    case "Added":
                        return System.Data.Entity.EntityState.Added;
                    case "Deleted":
                        return System.Data.Entity.EntityState.Deleted;
                    case "Detached":
                        return System.Data.Entity.EntityState.Detached;
                    case "Modified":
                        return System.Data.Entity.EntityState.Modified;
                    case "Unchanged":
                    default:
                        return System.Data.Entity.EntityState.Unchanged;
                }
            }
        }
        #endregion
    }
}
