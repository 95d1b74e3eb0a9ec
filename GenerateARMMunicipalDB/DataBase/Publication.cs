/*
 * Maps the Publication table: a dated entry with a required number of up to 50 characters. It may
 * link to a Card and, through sourceId as the model configures, to a Subject.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Publication")]
    public partial class Publication
    {
        public long id { get; set; }

        public DateTime date { get; set; }

        [Required]
        [StringLength(50)]
        public string number { get; set; }

        public long? sourceId { get; set; }

        public long? cardId { get; set; }

        public virtual Card Card { get; set; }

        public virtual Subject Subject { get; set; }
    }
}
