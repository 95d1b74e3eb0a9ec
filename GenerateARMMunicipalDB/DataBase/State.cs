/*
 * Maps the State table, the status flags and texts of one card. It shares the card's key through
 * the one-to-one relation in the model, which also stores three of its text columns as varchar.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("State")]
    public partial class State
    {
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }

        public string conform { get; set; }

        /// <summary>
        /// Column state is read and written through state1.
        /// </summary>
        [Column("state")]
        public string state1 { get; set; }

        public bool wasSend { get; set; }

        public bool serverProcessed { get; set; }

        public string juristicProcessing { get; set; }

        public bool isNormative { get; set; }

        public bool deleted { get; set; }

        public bool isReady { get; set; }

        public virtual Card Card { get; set; }
    }
}
