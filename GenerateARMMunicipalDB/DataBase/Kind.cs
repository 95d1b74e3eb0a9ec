/*
 * Maps the Kind table, whose rows come from Kinds.json when the database is built. A kind may
 * belong to a Type and is referenced by cards and subjects, whose collections the constructor
 * starts empty.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Kind")]
    public partial class Kind
    {
        public Kind()
        {
            Card = new HashSet<Card>();
            Subject = new HashSet<Subject>();
        }

        public long id { get; set; }

        [Required]
        public string name { get; set; }

        public long? typeId { get; set; }

        public ICollection<Card> Card { get; set; }

        public Type Type { get; set; }

        public ICollection<Subject> Subject { get; set; }
    }
}
