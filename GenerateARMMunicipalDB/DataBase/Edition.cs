/*
 * Maps the Edition table: one stored document file with its date, optional effective date and
 * signature. A row may be tied to a Card and owns a set of Links.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Edition")]
    public partial class Edition
    {
        public Edition()
        {
            Link = new HashSet<Link>();
        }

        public long id { get; set; }

        public DateTime date { get; set; }

        public byte[] signature { get; set; }

        /// <summary>
        /// Required, so an edition cannot be saved without file bytes; SetDefaultValues reads them
        /// from FirstInfo\TEST.docx.
        /// </summary>
        [Required]
        public byte[] wordDocument { get; set; }

        public long? cardId { get; set; }

        public DateTime? effectDate { get; set; }
        
        [Required]
        [StringLength(10)]
        public string fileExt { get; set; }

        public Card Card { get; set; }

        public ICollection<Link> Link { get; set; }
    }
}
