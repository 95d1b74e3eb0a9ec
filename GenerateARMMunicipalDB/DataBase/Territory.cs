/*
 * Entity Framework entity for the Territory table, with the subjects that belong to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GenerateARMMunicipalDB.DataBase
{
    [Table("Territory")]
    public class Territory
    {
        public Territory()
        {
            this.Subject = new HashSet<Subject>();
        }

        public long id { get; set; }
        [Required]
        public string name { get; set; }
        /// <summary>
        /// Both attributes apply, so a null, missing or longer-than-50-character code fails
        /// validation.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string code { get; set; }

        public virtual ICollection<Subject> Subject { get; set; }
    }
}
