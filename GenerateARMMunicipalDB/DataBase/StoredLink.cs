/*
 * Maps the StoredLink table: an int key, a user id and required linkId, linkText and text, the
 * three strings stored as varchar per the model.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("StoredLink")]
    public partial class StoredLink
    {
        public int id { get; set; }

        [Required]
        public string linkId { get; set; }

        public int userId { get; set; }

        [Required]
        public string linkText { get; set; }

        [Required]
        public string text { get; set; }
    }
}
