/*
 * Maps the Card table, the record that adoptions, states, editions, PDFs and publications attach
 * to. Its navigation properties are not virtual, so EF6 does not lazy-load them; they fill only
 * through Include or from entities already tracked.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Card")]
    public partial class Card
    {
        /// <summary>
        /// Starts the collections empty so related items can be added without a null check.
        /// </summary>
        public Card()
        {
            Edition = new HashSet<Edition>();
            PDF = new HashSet<PDF>();
            Publication = new HashSet<Publication>();
        }

        public long id { get; set; }

        [Required]
        public string name { get; set; }

        public bool type { get; set; }

        public long? kindId { get; set; }

        public long? reportId { get; set; }

        public Guid? registryId { get; set; }

        public DateTime createTime { get; set; }

        public Adoption Adoption { get; set; }

        public Kind Kind { get; set; }

        public Report Report { get; set; }

        public ICollection<Edition> Edition { get; set; }

        public ICollection<PDF> PDF { get; set; }

        public ICollection<Publication> Publication { get; set; }

        public State State { get; set; }
    }
}
