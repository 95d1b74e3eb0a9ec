/*
 * Entity Framework entity for the Type table: a required name of at most 50 characters, plus its
 * related kinds and links.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GenerateARMMunicipalDB.DataBase
{
    /// <summary>
    /// Inside this namespace, the simple name Type resolves to this class rather than System.Type
    /// unless the name is qualified.
    /// </summary>
    [Table("Type")]
    public class Type
    {
        public Type()
        {
            this.Kind = new HashSet<Kind>();
            this.Link = new HashSet<Link>();
        }

        public long id { get; set; }
        [Required]
        [StringLength(50)]
        public string name { get; set; }

        public virtual ICollection<Kind> Kind { get; set; }
        public virtual ICollection<Link> Link { get; set; }
    }
}
