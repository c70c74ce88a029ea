/*
 * Maps a row of the equipment table to an entity and builds a display code from its ten code parts
 * and its name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.UTSTYR")]
    public class Equipment
    {
        [Column("OBJID")]
        public int Id { get; set; }

        [Column("PARENT_OBJID")]
        public int ParentId { get; set; }

        [Column("KATEGORI")]
        [StringLength(10)]
        public string Category { get; set; }

        [Column("NIVAA")]
        public int Level { get; set; }

        [Column("NAVN")]
        [StringLength(255)]
        public string Name { get; set; }

        [Column("STATUS")]
        [StringLength(10)]
        public string Status { get; set; }

        /// <summary>
        /// Properties K1 to K10 carry no Column attribute, so they map to columns named after the
        /// properties.
        /// </summary>
        [StringLength(10)]
        public string K1 { get; set; }
        [StringLength(10)]
        public string K2 { get; set; }
        [StringLength(10)]
        public string K3 { get; set; }
        [StringLength(10)]
        public string K4 { get; set; }
        [StringLength(10)]
        public string K5 { get; set; }
        [StringLength(10)]
        public string K6 { get; set; }
        [StringLength(10)]
        public string K7 { get; set; }
        [StringLength(10)]
        public string K8 { get; set; }
        [StringLength(10)]
        public string K9 { get; set; }
        [StringLength(10)]
        public string K10 { get; set; }

        /// <summary>
        /// Present parts are joined with dots and followed by the name: K1 "A", K2 null, K3 "B" and
        /// the rest null give "A..B.......", which splits to A and B and returns "A.B - Name".
        /// </summary>
        public string GetEquipmentCode()
        {
            string regno = String.Format("{0}.{1}.{2}.{3}.{4}.{5}.{6}.{7}.{8}.{9}", K1, K2, K3, K4, K5, K6, K7, K8, K9, K10);
            // Removing empty entries drops both null or empty parts and empty pieces from a part
            // that itself contains dots.
            string[] arr = regno.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            string regno2 = string.Empty;
            for (int i = 0; i < arr.Length; i++)
            {
                regno2 = string.Format("{0}.{1}", regno2, arr[i]);
            }
            // The loop leaves a leading dot, as in ".A.B", and trimming removes it.
            regno2 = regno2.Trim(new[] { '.' });

            return String.Format("{0} - {1}",regno2, this.Name);
        }
    }
}
