/*
 * Round-trips a fully filled Card through the XML package writer and reader for both output
 * package versions, and checks that state mode drops a card whose state is null. Each test sets
 * the package version on the shared session settings before it builds a manager through the
 * factory. The test initialises the writer, adds the card and serialises it. serializePackage
 * returns a package name, which a separate manager reads back and which is then deleted from disk.
 */
using System;
using System.Collections.Generic;
using ArmDll.DomainModel;
using ArmDll.ModelXmlPackage;
using Xunit;

namespace ArmDll.Tests
{
    public class PackageTests
    {
        /// <summary>
        /// Builds a card that fills every part the round trip asserts: kind with type, adoption
        /// with subject and territory, state, one edition with body, signature and link, and one
        /// publication. Each child also gets a reference back to its owner.
        /// </summary>
        private static Card MakeCard()
        {
            Territory territory = new Territory { id = 1, code = "ru00.000.000", name = "TEST" };
            Card card = new Card { id = 7, name = "О бюджете", isBasic = true, createTime = new DateTime(2024, 3, 1) };
            card.kind = new Kind { name = "Решение", type = new DomainModel.Type { name = "card" } };
            card.adoption.number = "12-р";
            card.adoption.date = new DateTime(2024, 2, 28);
            card.adoption.subject = new Subject { name = "Совет депутатов", territory = territory, kind = new Kind { name = "Представительный орган" } };
            card.state.conform = "соответствует";
            card.state.stateNpa = "действует";
            card.state.isNormative = true;
            Edition edition = new Edition(new DateTime(2024, 3, 1)) { effectDate = new DateTime(2024, 4, 1), fileExt = ".doc", signature = new byte[] { 9, 8 }, card = card };
            // The body goes in through WriteDocumentBody, and the round trip expects the same
            // bytes 1, 2, 3 back in wordDocument.
            edition.WriteDocumentBody(new byte[] { 1, 2, 3 });
            edition.links.Add(new Link { source = "2f1c7a52-7a43-4f42-9a2b-1d2e3f4a5b6c", description = "Устав", type = new DomainModel.Type { name = "card" }, edition = edition });
            card.editions.Add(edition);
            card.publications.Add(new Publication { number = "5", date = new DateTime(2024, 3, 5), card = card, source = new Subject { name = "Вестник", kind = new Kind { name = "Газета" } } });
            return card;
        }

        /// <summary>
        /// Runs once for package version 1 and once for version 2, so both formats must keep the
        /// same fields.
        /// </summary>
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void CardGoesThroughAPackageAndComesBackTheSame(int version)
        {
            // The setting lives on the global session, so it must be set before
            // CreatePackageManager is called.
            Session.CurrentSession.programmSettings.OutPackageVersion = version;
            Card card = MakeCard();
            PackageXmlManager writer = new PackageManagerFactory().CreatePackageManager();
            writer.Init("Packages", false);
            writer.addCardToPackage(card);
            string name = writer.serializePackage();

            // A second, fresh manager does the reading, so the result can't come from the writer's
            // in-memory state; Assert.Single also fails if the package holds more or fewer than
            // one card.
            Card read = Assert.Single(new PackageManagerFactory().CreatePackageManager().getAllCardsFromPackage(name));
            // The package is removed before the assertions run, so a failing assertion doesn't
            // leave it behind on disk.
            writer.deleteOldPackageOnHdd(name);

            Assert.Equal(card.name, read.name);
            // MakeCard never sets registryId, so this only checks that whatever value the card had
            // survives the trip.
            Assert.Equal(card.registryId, read.registryId);
            Assert.Equal("Решение", read.kind.name);
            Assert.Equal("card", read.kind.type.name);
            Assert.True(read.isBasic);
            Assert.Equal(card.adoption.number, read.adoption.number);
            Assert.Equal(card.adoption.date, read.adoption.date);
            Assert.Equal("Совет депутатов", read.adoption.subject.name);
            Assert.Equal("Представительный орган", read.adoption.subject.kind.name);
            Assert.Equal("ru00.000.000", read.adoption.subject.territory.code);
            Assert.Equal("действует", read.state.stateNpa);
            Assert.Equal("соответствует", read.state.conform);
            Edition edition = Assert.Single(read.editions);
            // The edition date comes from the Edition constructor argument, not from an
            // initialiser.
            Assert.Equal(new DateTime(2024, 3, 1), edition.date);
            Assert.Equal(new DateTime(2024, 4, 1), edition.effectDate);
            Assert.Equal(new byte[] { 1, 2, 3 }, edition.wordDocument);
            Assert.Equal(new byte[] { 9, 8 }, edition.signature);
            Link link = Assert.Single(edition.links);
            Assert.Equal("2f1c7a52-7a43-4f42-9a2b-1d2e3f4a5b6c", link.source);
            Assert.Equal("Устав", link.description);
            Assert.Equal("card", link.type.name);
            Publication publication = Assert.Single(read.publications);
            Assert.Equal("5", publication.number);
            Assert.Equal(new DateTime(2024, 3, 5), publication.date);
            Assert.Equal("Вестник", publication.source.name);
            Assert.Equal("Газета", publication.source.kind.name);
        }

        [Fact]
        public void StateModeLeavesOutACardWithNoState()
        {
            Session.CurrentSession.programmSettings.OutPackageVersion = 1;
            Card card = MakeCard();
            card.state = null;
            PackageXmlManager writer = new PackageManagerFactory().CreatePackageManager();
            writer.Init("Packages", false);

            // Uses the overload with 0 and true, the mode the test name calls state mode; in it a
            // card with a null state is expected to be skipped.
            writer.addCardToPackage(card, 0, true);

            string name = writer.serializePackage();
            // Skipping the stateless card still gives a readable package, which is expected to
            // hold no cards rather than fail.
            Assert.Empty(new PackageManagerFactory().CreatePackageManager().getAllCardsFromPackage(name));
            writer.deleteOldPackageOnHdd(name);
        }
    }
}
