/*
 * Maps a stored file, keyed by an integer id the database does not generate: its binary content,
 * format and file name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.DOCUMENTS")]
    public class Document
    {
        [NotMapped]
        public const string SequenceName = "DOCUMENT_SEQ";

        [NotMapped]
        public const string DocumentType = "Dokument";

        /// <summary>
        /// With DatabaseGeneratedOption.None, Id must be assigned before the row is inserted.
        /// </summary>
        [Key]
        [Column("DOCUMENT")]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        [Column("DATA")]
        public byte[] File { get; set; }

        [Column("FORMAT")]
        public string Format { get; set; }

        [Column("FILENAME")]
        public string FileName { get; set; }
    }
}
