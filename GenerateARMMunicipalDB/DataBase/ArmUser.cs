/*
 * Maps the ArmUser table of application accounts. SetDefaultValues seeds the admin row, and
 * credentional, restrictedClassificators and restrictedTerritorys must all be non-null strings.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("ArmUser")]
    public partial class ArmUser
    {
        /// <summary>
        /// Int key, generated by the database under EF conventions.
        /// </summary>
        [Key]
        public int id { get; set; }

        [Required]
        [StringLength(50)]
        public string login { get; set; }

        [Required]
        [StringLength(50)]
        public string password { get; set; }

        [Required]
        public string credentional { get; set; }

        [StringLength(50)]
        public string fio { get; set; }

        [StringLength(50)]
        public string dolznost { get; set; }

        [Required]
        public string restrictedClassificators { get; set; }

        [Required]
        public string restrictedTerritorys { get; set; }
    }
}
