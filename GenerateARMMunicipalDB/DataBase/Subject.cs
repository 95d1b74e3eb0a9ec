/*
 * Entity Framework entity for the Subject table. It holds a required name, optional links to a
 * kind and a territory, and collections of related adoptions and publications.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace GenerateARMMunicipalDB.DataBase
{
    [Table("Subject")]
    public partial class Subject
    {
        /// <summary>
        /// The collections start empty, so adoptions and publications can be added to a new subject
        /// without a null check.
        /// </summary>
        public Subject()
        {
            this.Adoption = new HashSet<Adoption>();
            this.Publication = new HashSet<Publication>();
        }

        public long id { get; set; }
        [Required]
        public string name { get; set; }
        public long? kindId { get; set; }
        public long? territoryId { get; set; }

        public virtual ICollection<Adoption> Adoption { get; set; }
        public virtual Kind Kind { get; set; }
        public virtual ICollection<Publication> Publication { get; set; }
        public virtual Territory Territory { get; set; }
    }
}
