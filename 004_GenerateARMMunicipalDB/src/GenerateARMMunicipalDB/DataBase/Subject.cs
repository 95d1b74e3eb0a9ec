namespace GenerateARMMunicipalDB.DataBase
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Subject")]
    public partial class Subject
    {
        public Subject()
        {
            Publication = new HashSet<Publication>();
        }

        public long id { get; set; }

        [Required]
        public string name { get; set; }

        public long? kindId { get; set; }

        public long? territoryId { get; set; }

        public virtual Kind Kind { get; set; }

        public virtual ICollection<Publication> Publication { get; set; }
    }
}
