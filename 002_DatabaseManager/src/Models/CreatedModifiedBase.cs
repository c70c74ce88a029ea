/*
 * Base type carrying creator and last-modifier columns, plus helpers that stamp them with a user
 * name and the local clock time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    public class CreatedModifiedBase
    {
        [Column("CREATED_BY")]
        [StringLength(500)]
        public string CreatedBy { get; set; }

        [Column("CREATED_DATE")]
        public DateTime? CreatedDate { get; set; }

        [Column("MODIFIED_BY")]
        [StringLength(10)]
        public string ModifiedBy { get; set; }

        [Column("MODIFIED_DATE")]
        public DateTime? ModifiedDate { get; set; }

        public void SetCreatedDateAndCreatedBy(string username)
        {
            // Only a record with no creator yet is stamped, so repeated calls keep the first user
            // and date.
            if (string.IsNullOrEmpty(CreatedBy))
            {
                CreatedBy = username;
                CreatedDate = DateTime.Now;
            }
        }

        public void UpdateModifiedDateAndModifiedBy(string username)
        {
            // Overwritten on every call, unlike the creation stamp.
            ModifiedBy = username;
            ModifiedDate = DateTime.Now;
        }
    }
}
