/*
 * Maps the PDF table: required PDF bytes, an optional signature and a date. Each row is bound to
 * exactly one Card, with cascade delete from the card switched off in the model.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("PDF")]
    public partial class PDF
    {
        public long id { get; set; }

        public long cardId { get; set; }

        [Required]
        public byte[] pdfDocument { get; set; }

        public byte[] signature { get; set; }

        public DateTime date { get; set; }

        public virtual Card Card { get; set; }
    }
}
