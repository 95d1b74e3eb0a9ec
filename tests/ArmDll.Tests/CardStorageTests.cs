/*
 * Checks that a card and its whole graph (editions with links, publications and PDFs) survive an
 * update and a fresh load. Also checks that FormFiller fills one page of card rows into a grid,
 * with state text and colouring. The first test builds the graph in memory, saves it with a single
 * update and reads it back with CardORMManager.load on the session from SessionManager. The second
 * test orders a territory's cards and passes their ids to fillCardRows one page at a time.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.Helpers;
using ArmDll.Services.ORM;
using Xunit;

namespace ArmDll.Tests
{
    public class CardStorageTests
    {
        [Fact]
        public void CardIsSavedAndLoadedWhole()
        {
            Territory territory = Database.Territory("st.001");
            Card card = Database.Card(territory, "О порядке хранения", new DateTime(2024, 1, 10));
            long id = card.id;
            // The second edition has its own date, effect date, file bytes and signature, so the
            // two editions can be told apart after loading.
            Edition second = new Edition(new DateTime(2024, 2, 1)) { card = card, fileExt = ".docx", effectDate = new DateTime(2024, 3, 1), wordDocument = new byte[] { 5, 6 }, signature = new byte[] { 7 } };
            DomainModel.Type linkType = new TypeORMManager().findType("additionInfo");
            second.links.Add(new Link { source = Guid.NewGuid().ToString(), description = "Заключение", type = linkType, edition = second });
            // Links of two types go on different editions to check that each link stays with its
            // own edition.
            card.editions[0].links.Add(new Link { source = Guid.NewGuid().ToString(), description = "Устав", type = new TypeORMManager().findType("card"), edition = card.editions[0] });
            card.editions.Add(second);
            Subject source = new Subject { name = "Вестник st.001", territory = territory, kind = new KindORMManager().findKind("Газета", "publicationSubject") };
            // The source subject is saved before the card update that refers to it.
            new SubjectORMManager().save(source);
            card.publications.Add(new Publication { card = card, source = source, number = "3", date = new DateTime(2024, 1, 15) });
            card.pdfs.Add(new PDF(new DateTime(2024, 1, 20)) { card = card, pdfDocument = new byte[] { 37, 80, 68, 70 } });
            // A single update writes the edition, links, publication and PDF added above.
            new CardORMManager().update(card);

            // The static load takes the session explicitly.
            Card loaded = CardORMManager.load(SessionManager.getSession(), id);

            Assert.Equal("О порядке хранения", loaded.name);
            Assert.Equal("Постановление", loaded.kind.name);
            Assert.Equal("card", loaded.kind.type.name);
            Assert.Equal("st.001", loaded.adoption.subject.territory.code);
            Assert.Equal(new DateTime(2024, 1, 10), loaded.adoption.date);
            Assert.Equal("действующий", loaded.state.stateNpa);
            // The registryId assigned when the card was created survives the round trip.
            Assert.Equal(card.registryId, loaded.registryId);
            Assert.Equal(2, loaded.editions.Count);
            Edition loadedSecond = loaded.editions.Single(e => e.date == new DateTime(2024, 2, 1));
            Assert.Equal(new DateTime(2024, 3, 1), loadedSecond.effectDate);
            Assert.Equal(new byte[] { 5, 6 }, loadedSecond.wordDocument);
            Assert.Equal("additionInfo", Assert.Single(loadedSecond.links).type.name);
            // The first edition is found by exclusion, as the edition that is not the second.
            Assert.Equal("Устав", Assert.Single(loaded.editions.Single(e => e != loadedSecond).links).description);
            Publication publication = Assert.Single(loaded.publications);
            Assert.Equal("Газета", publication.source.kind.name);
            Assert.Equal(new byte[] { 37, 80, 68, 70 }, Assert.Single(loaded.pdfs).pdfDocument);
        }

        /// <summary>
        /// Three cards are made, and the first and third get a signature on their first edition.
        /// The list comes back newest first. A page of two shows state text for the signed card and
        /// a Tomato marker on the unsigned one.
        /// </summary>
        [Fact]
        public void CardsOfATerritoryFillTheGridPageByPage()
        {
            Territory territory = Database.Territory("st.002");
            Card first = Database.Card(territory, "Первый", new DateTime(2024, 1, 1));
            Card second = Database.Card(territory, "Второй", new DateTime(2024, 2, 1));
            Card third = Database.Card(territory, "Третий", new DateTime(2024, 3, 1));
            third.editions[0].signature = new byte[] { 1 };
            first.editions[0].signature = new byte[] { 1 };
            new CardORMManager().update(third);
            new CardORMManager().update(first);

            // The ids come back in reverse order of adoption: March, then February, then January.
            var ids = new CardORMManager().getCardsByTerritory(territory.id);
            Assert.Equal(new[] { third.id, second.id, first.id }, ids);

            DataGridView grid = new DataGridView();
            // The grid gets the columns that fillCardRows writes to; with AllowUserToAddRows off,
            // the row count is just the filled rows.
            foreach (string column in new[] { "id", "State", "NpaName", "row_index" }) grid.Columns.Add(column, column);
            grid.AllowUserToAddRows = false;
            // fillCardRows takes a page index and a page size: page 0 of size 2 holds the first
            // two ids, the third card and then the second.
            new FormFiller().fillCardRows(grid, ids, 0, 2);
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(third.id, grid.Rows[0].Cells["id"].Value);
            Assert.Contains("Третий", (string)grid.Rows[0].Cells["NpaName"].Value);
            // The signed card shows as not uploaded and under editing, together with its stateNpa.
            Assert.Contains("Не выгружен, на редактировании", (string)grid.Rows[0].Cells["State"].Value);
            Assert.Contains("действующий", (string)grid.Rows[0].Cells["State"].Value);
            // The unsigned second card gets a Tomato background in its row_index cell.
            Assert.Equal(System.Drawing.Color.Tomato, grid.Rows[1].Cells["row_index"].Style.BackColor);

            // Page 1 of size 2 holds only the last id, the first card, and replaces the rows shown
            // before.
            new FormFiller().fillCardRows(grid, ids, 1, 2);
            Assert.Equal(first.id, Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells["id"].Value);
            Assert.NotEqual(System.Drawing.Color.Tomato, grid.Rows[0].Cells["row_index"].Style.BackColor);
        }
    }
}
