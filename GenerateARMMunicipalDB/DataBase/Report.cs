/*
 * Maps the Report table: a dated record with optional signature and document bytes and required
 * sender and recipient names of up to 50 characters. Cards point to it through Card.reportId, and
 * the constructor starts that collection empty.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Report")]
    public partial class Report
    {
        public Report()
        {
            Card = new HashSet<Card>();
        }

        public long id { get; set; }

        public DateTime date { get; set; }

        public byte[] signature { get; set; }

        public byte[] wordDocument { get; set; }

        [Required]
        [StringLength(50)]
        public string senderName { get; set; }

        [Required]
        [StringLength(50)]
        public string recipientName { get; set; }

        public virtual ICollection<Card> Card { get; set; }
    }
}
