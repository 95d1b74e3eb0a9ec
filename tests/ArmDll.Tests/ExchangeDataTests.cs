/*
 * Tests that read exchange packages back into cards. The first writes a response package from an
 * edited card and processes it, then checks that the state fields reach the stored card. It then
 * passes fillDbCardFromXmlCard a card with no adoption data and an additional-information card
 * from a territory not in the database. The second writes a PDF package for one card and reads it
 * back. ScriptTests runs SQL files against the same database directly through ArmDatabaseManager.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using ArmDb;
using ArmDll.DomainModel;
using ArmDll.ModelXmlPackage;
using ArmDll.Services.ORM;
using Xunit;

namespace ArmDll.Tests
{
    public class ExchangeDataTests
    {
        [Fact]
        public void ResponseFromTheRegistrySetsTheCardsState()
        {
            Territory territory = Database.Territory("rp.001");
            Card card = Database.Card(territory, "Об ответе реестра", new DateTime(2024, 8, 8));
            // The package version is a session-wide setting, set here before the writer is made.
            // The other tests set it again themselves.
            Session.CurrentSession.programmSettings.OutPackageVersion = 1;
            Card answer = new CardORMManager().load(card.id);
            answer.state.conform = "соответствует";
            answer.state.stateNpa = "утративший силу";
            PackageXmlManager writer = new PackageManagerFactory().CreatePackageManager();
            writer.Init("Response", false);
            writer.addCardToPackage(answer);
            // The string returned by serializePackage is what processResponseFromXmlFile takes as
            // its file.
            string package = writer.serializePackage();

            new ResponseController().processResponseFromXmlFile(package);

            Card stored = new CardORMManager().viewcard(card.id);
            Assert.Equal("соответствует", stored.state.conform);
            Assert.Equal("утративший силу", stored.state.stateNpa);
            // The test never sets serverProcessed, so a true value shows that processing the
            // response marked the card.
            Assert.True(stored.state.serverProcessed);

            // a card that cannot be read is reported and stops the loading
            Card unreadable = new Card { name = "Без органа принятия", kind = answer.kind };
            Exception failed = null;
            // Record.Exception runs inside Dialogs.Answer, so the error dialog is closed by the
            // timer while the exception is captured instead of thrown.
            List<string> said = Dialogs.Answer(() => failed = Record.Exception(() => new ResponseController().fillDbCardFromXmlCard(new Card(), unreadable)));
            Assert.IsType<NullReferenceException>(failed);
            // Exactly one dialog must appear, and its text names the exception type.
            Assert.Contains("NullReferenceException", Assert.Single(said));

            // additional information of a territory not in the database: its publications are read too
            Card info = new Card { name = "Экспертное заключение о бюджете", kind = new Kind { name = "Экспертное заключение", type = new DomainModel.Type { name = "additionInfo" } } };
            info.adoption.number = "3";
            // Code rp.999 is never saved as a territory. The card read back keeps the subject, but
            // the subject's territory is null.
            info.adoption.subject = new Subject { name = "Орган юстиции rp.999", kind = new Kind { name = "Орган юстиции", type = new DomainModel.Type { name = "additionInfoSubject" } },
                territory = new Territory { code = "rp.999" } };
            info.publications.Add(new Publication { number = "4", source = new Subject { name = "Вестник rp.999", kind = new Kind { name = "Газета" } } });
            Card read = null;
            // No dialog may open for this card, and its publication must be copied even though its
            // territory is unknown.
            Assert.Empty(Dialogs.Answer(() => read = new ResponseController().fillDbCardFromXmlCard(new Card(), info)));
            Assert.Null(read.adoption.subject.territory);
            Assert.Equal("Вестник rp.999", Assert.Single(read.publications).source.name);
        }

        [Fact]
        public void PdfPackageCarriesTheCardsPdfToItsCard()
        {
            Territory territory = Database.Territory("pd.001");
            Card card = Database.Card(territory, "О PDF", new DateTime(2024, 9, 9));
            // The PDF's date differs from the card's, so the date check below shows the PDF's own
            // date is carried.
            card.pdfs.Add(new PDF(new DateTime(2024, 9, 10)) { card = card, pdfDocument = new byte[] { 37, 80, 68, 70, 1 } });
            PackageXmlManager writer = new PackageManagerFactory().CreatePdfPackageManager();
            writer.Init("Packages", false);
            writer.addCardToPackage(card);
            string package = writer.serializePackage();
            // The package name is built from the territory code followed by a PDF-package suffix.
            Assert.EndsWith("pd.001_arm.package.pdf.xml", package);

            Card read = Assert.Single(new PackageManagerFactory().CreatePdfPackageManager().getAllCardsFromPackage(package));
            Assert.Equal(card.id, read.id);
            // The PDF read from the package has id 0 because it is not stored, which picks it out
            // from stored ones.
            PDF pdf = read.pdfs.Single(p => p.id == 0);
            Assert.Equal(new byte[] { 37, 80, 68, 70, 1 }, pdf.pdfDocument);
            Assert.Equal(new DateTime(2024, 9, 10), pdf.date);
        }
        }

    /// <summary>
    /// Being in the App.config collection keeps xUnit from running this class in parallel with
    /// others of that collection.
    /// </summary>
    [Collection("App.config")]
    public class ScriptTests
    {
        [Fact]
        public void ScriptFileRunsWithoutCommentsAndGo()
        {
            Database.Use();
            string script = Path.GetTempFileName();
            // The file has comment lines and two batches, each ended by GO. The result expected
            // below is 2, one per batch.
            File.WriteAllText(script, "-- таблица для проверки\nCREATE TABLE armScript (id int, name text);\nGO\n-- данные\nINSERT INTO armScript VALUES (1, 'один'), (2, 'два');\nGO\n");
            string query = Path.GetTempFileName();
            // A query split over two lines with a leading comment line; its single result is the
            // name of row 2.
            File.WriteAllText(query, "-- второе имя\nSELECT name FROM armScript\nWHERE id = 2\n");
            string gost = Path.GetTempFileName();
            // PostgreSQL's || concatenation joins a fixed prefix to the name of row 1.
            File.WriteAllText(gost, "SELECT 'GOST ' || name FROM armScript\nWHERE id = 1\n");
            ConnectionStringSettings settings = new ConnectionStringSettings("test",
                "Host=127.0.0.1;Port=" + Database.Port + ";Database=ArmMunicipal;Username=armUser;Password=armUser", "Npgsql");

            // The using block disposes the manager after the three calls.
            using (ArmDatabaseManager manager = new ArmDatabaseManager(settings, new DbScriptReader()))
            {
                Assert.Equal(2, manager.runDbCommandFromFile(script));
                Assert.Equal("два", manager.run_getResultsFromSql(query));
                Assert.Equal("GOST один", manager.run_getResultsFromSql(gost));
            }
        }
    }
}
