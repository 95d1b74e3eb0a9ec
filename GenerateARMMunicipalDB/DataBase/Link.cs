/*
 * Maps the Link table: a required source and description, optionally attached to an Edition and a
 * Type. The virtual navigations allow EF6 lazy loading when proxies are enabled.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Link")]
    public partial class Link
    {
        public long id { get; set; }

        [Required]
        public string source { get; set; }

        [Required]
        public string description { get; set; }

        public long? editionId { get; set; }

        public long? typeId { get; set; }

        public virtual Edition Edition { get; set; }

        public virtual Type Type { get; set; }
    }
}
