/*
 * Maps the Log table. Each row pairs a userId, a target record (targetId plus a targetType name),
 * an action name, a date and an optional description; both names are required and capped at 50
 * characters.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Log")]
    public partial class Log
    {
        public long id { get; set; }

        public long userId { get; set; }

        public long targetId { get; set; }

        [Required]
        [StringLength(50)]
        public string targetType { get; set; }

        [Required]
        [StringLength(50)]
        public string action { get; set; }

        public DateTime date { get; set; }

        public string description { get; set; }
    }
}
