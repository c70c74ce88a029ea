/*
 * Maps a person row keyed by company code and person code, with user id, name, email, status,
 * leader codes, department and personnel category.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.T146PERSON")]
    public class Person
    {
        /// <summary>
        /// Constant to compare with Status; as a field it is never mapped to a column.
        /// </summary>
        public const string ActiveStatus = "A";
        [Key] [Column("FIRMA_K", Order = 0)] public string CompanyCode { get; set; }

        [Key] [Column("PERSON_K", Order = 1)] public string PersonCode { get; set; }

        [Column("BRUKERID")] public string UserId { get; set; }

        [Column("PERSON_T")] public string Name { get; set; }

        [Column("EPOST")] public string Email { get; set; }

        [Column("STATUS")] public string Status { get; set; }

        /// <summary>
        /// A leader is identified by the same two-part key: company code plus person code.
        /// </summary>
        [Column("LEDER_FIRMA_K")] public string LeaderCompanyCode { get; set; }

        [Column("LEDER_PERSON_K")] public string LeaderPersonCode { get; set; }

        [Column("AVD")] public string Department { get; set; }

        [Column("PERS_KAT")] public string PersonelCategoryCode { get; set; }
    }
}
