/*
 * Maps the DBVersion table of schema version records. SetDefaultValues writes the first row with
 * the current and prior version strings.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("DBVersion")]
    public partial class DBVersion
    {
        [Key]
        public int DbUpdateHistoryId { get; set; }

        [Required]
        [StringLength(100)]
        public string UserName { get; set; }

        /// <summary>
        /// Held in property DbVersion1 but stored in column DbVersion.
        /// </summary>
        [Column("DbVersion")]
        [Required]
        [StringLength(20)]
        public string DbVersion1 { get; set; }

        [StringLength(20)]
        public string oldversion { get; set; }
    }
}
