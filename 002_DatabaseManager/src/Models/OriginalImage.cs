/*
 * Maps a stored image row holding the raw bytes plus format, file name, dimensions, model and
 * size.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.IMAGE_ORG")]
    public class OriginalImage
    {

        [NotMapped]
        public const string SequenceName = "IMAGE_SEQ";

        [NotMapped]
        public const string DocumentType = "BILDE";

        /// <summary>
        /// DatabaseGeneratedOption.None means the database does not assign the key, so Id must be
        /// set before insert; SequenceName is only a constant here.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("IMAGE")]
        public int Id { get; set; }

        [Column("DATA")]
        public byte[] File { get; set; }

        [Column("FORMAT")]
        [StringLength(255)]
        public string Format { get; set; }

        [Column("FILENAME")]
        [StringLength(500)]
        public string FileName { get; set; }

        [Column("BREDDE")]
        public int Width { get; set; }

        [Column("HOYDE")]
        public int Height { get; set; }

        [Column("MODELL")]
        [StringLength(255)]
        public string Model { get; set; }

        /// <summary>
        /// Not derived from File here, so whoever sets File must keep it consistent.
        /// </summary>
        [Column("SIZE_KB")]
        public int SizeInKb { get; set; }

    }
}
