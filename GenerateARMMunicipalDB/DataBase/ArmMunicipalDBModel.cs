/*
 * Entity Framework context over the municipal database. The constructor passes a connection string
 * to DbContext, and each DbSet serves queries and inserts for one table. OnModelCreating adds the
 * mappings that the attributes on the entity classes do not express: varchar columns and the
 * relations around Card, Subject and Publication.
 */
namespace GenerateARMMunicipalDB.DataBase
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class ArmMunicipalDBModel : DbContext
    {
        /// <summary>
        /// MainWindow passes a full SQL Server connection string built from the form.
        /// </summary>
        public ArmMunicipalDBModel(string connection)
            : base(connection)
        {
        }

        public DbSet<Adoption> Adoptions { get; set; }
        public DbSet<ArmUser> ArmUsers { get; set; }
        public DbSet<Card> Cards { get; set; }
        public DbSet<DBVersion> DBVersions { get; set; }
        public DbSet<Edition> Editions { get; set; }
        public DbSet<Kind> Kinds { get; set; }
        public DbSet<Link> Links { get; set; }
        public DbSet<Log> Logs { get; set; }
        public DbSet<PDF> PDFs { get; set; }
        public DbSet<Publication> Publications { get; set; }
        public DbSet<Report> Reports { get; set; }
        public DbSet<State> States { get; set; }
        public DbSet<StoredLink> StoredLinks { get; set; }
        public DbSet<Subject> Subjects { get; set; }
        public DbSet<Territory> Territorys { get; set; }
        public DbSet<Type> Types { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // IsUnicode(false) makes the column varchar rather than nvarchar, and each later
            // IsUnicode(false) call does the same.
            modelBuilder.Entity<Card>()
                .Property(e => e.name)
                .IsUnicode(false);

            // Card is the principal and Adoption the dependent, so an adoption cannot exist
            // without its card and uses the card's id as its own key.
            modelBuilder.Entity<Card>()
                .HasOptional(e => e.Adoption)
                .WithRequired(e => e.Card);

            // Each PDF requires a card, and cascade delete is off, so the database refuses to
            // delete a card while PDFs still reference it.
            modelBuilder.Entity<Card>()
                .HasMany(e => e.PDF)
                .WithRequired(e => e.Card)
                .WillCascadeOnDelete(false);

            // Same shared-key one-to-one layout as Adoption, so State.id equals its card's id.
            modelBuilder.Entity<Card>()
                .HasOptional(e => e.State)
                .WithRequired(e => e.Card);

            modelBuilder.Entity<State>()
                .Property(e => e.conform)
                .IsUnicode(false);

            modelBuilder.Entity<State>()
                .Property(e => e.state1)
                .IsUnicode(false);

            modelBuilder.Entity<State>()
                .Property(e => e.juristicProcessing)
                .IsUnicode(false);

            modelBuilder.Entity<StoredLink>()
                .Property(e => e.linkId)
                .IsUnicode(false);

            modelBuilder.Entity<StoredLink>()
                .Property(e => e.linkText)
                .IsUnicode(false);

            modelBuilder.Entity<StoredLink>()
                .Property(e => e.text)
                .IsUnicode(false);

            // Publication.sourceId, not a conventionally named key, is the optional foreign key to
            // Subject.
            modelBuilder.Entity<Subject>()
                .HasMany(e => e.Publication)
                .WithOptional(e => e.Subject)
                .HasForeignKey(e => e.sourceId);

            modelBuilder.Entity<Territory>()
                .Property(e => e.code)
                .IsUnicode(false);
        }
    }
}
