/*
 * Maps the Adoption table. Each row shares its key with one Card through the optional one-to-one
 * relation set up in the model, and subjectId may link it to a Subject.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Adoption")]
    public partial class Adoption
    {
        /// <summary>
        /// Set by hand to the owning card's id, as SetDefaultValues does with 1.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }

        [Required]
        [StringLength(50)]
        public string number { get; set; }

        public long? subjectId { get; set; }

        public DateTime date { get; set; }

        public virtual Card Card { get; set; }

        public virtual Subject Subject { get; set; }
    }
}
