/*
 * Name/value settings table keyed by a parameter name of up to 30 characters, with values up to
 * 255 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.JTPARAMETERS")]
    public class Parameter
    {
        [Key]
        [Column("PARAMETERNAME")]
        [StringLength(30)]
        public string Name { get; set; }

        [Column("PARAMETERVALUE")]
        [StringLength(255)]
        public string Value { get; set; }
    }
}
