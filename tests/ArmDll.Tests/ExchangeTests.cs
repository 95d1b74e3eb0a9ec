/*
 * Tests of sending cards out and of reading responses and PDFs in, each on its own territory code.
 * ReadyCard extends Database.Card with the ready and normative flags and a publication from a
 * saved source, then updates the card. Tests that reach the file server call FileServerTests.Use,
 * and each sets OutPackageVersion itself because the setting is shared in the session. The
 * window's export and import are checked up to where a licence check refuses. The controller steps
 * that follow that check are then called one by one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Arm.UI.Domain.Services;
using ArmDll.DomainModel;
using ArmDll.ModelXmlPackage;
using ArmDll.Services.ORM;
using Xunit;

namespace ArmDll.Tests
{
    public class ExchangeTests
    {
        /// <summary>
        /// The publication source is saved before the card is updated, so the update refers to a
        /// stored subject.
        /// </summary>
        private static Card ReadyCard(Territory territory, string name)
        {
            Card card = Database.Card(territory, name, new DateTime(2024, 10, 10));
            card.state.isReady = true;
            card.state.isNormative = true;
            Subject source = new Subject { name = "Вестник " + name, territory = territory, kind = new KindORMManager().findKind("Газета", "publicationSubject") };
            new SubjectORMManager().save(source);
            card.publications.Add(new Publication { card = card, source = source, number = "7", date = new DateTime(2024, 10, 11) });
            new CardORMManager().update(card);
            return card;
        }

        [Fact]
        public void ExportFromTheWindowStopsAtTheLicenceCheck()
        {
            Territory territory = Database.Territory("ex.001");
            Card card = ReadyCard(territory, "О лицензии");
            FileServerTests.Use();
            Session.CurrentSession.programmSettings.OutPackageVersion = 1;
            MainForm main = new MainForm();
            main.fillTerritories();
            // The combo items are KeyValuePair entries keyed by territory code. Single throws if
            // the code is missing or listed twice.
            main.cbTerritory.SelectedItem = main.cbTerritory.Items.Cast<KeyValuePair<string, string>>().Single(i => i.Key == "ex.001");
            PackageForm options = new PackageForm(true);
            options.rbNotSent.Checked = true;

            // export must throw with a message naming this territory's missing licence. The card
            // must stay in the not-sent list afterwards.
            Exception refused = Assert.ThrowsAny<Exception>(() => main.export(options));

            Assert.Contains("Лицензия для муниципалитета ex.001 не найдена", refused.Message);
            Assert.Equal(new[] { card.id }, new CardORMManager().getNotSendedNpa(territory.id));
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void PackageBehindTheLicenceCheckReachesTheServerAndMarksCardsSent(int version)
        {
            // Version 1 uses ex.002 and version 2 uses ex.003, so the two runs of the theory never
            // share a territory.
            Territory territory = Database.Territory("ex.00" + (1 + version));
            List<long> ids = new List<long> { ReadyCard(territory, "Первый").id, ReadyCard(territory, "Второй").id };
            FileServerTests.Use();
            Session.CurrentSession.programmSettings.OutPackageVersion = version;
            PackageController controller = new PackageController(false);

            // These are the steps after the licence check, in order: build and serialise the
            // package, upload it, copy it to the user's file, delete the local package, then mark
            // the cards sent.
            PackageXmlManager manager = controller.CreatePackageManager();
            manager.Init("Packages", false);
            foreach (long id in ids) manager.addCardToPackage(new CardORMManager().load(id));
            string package = manager.serializePackage();
            Assert.True(controller.uploadToFTP(package));
            // saved also as a file the user chose, over an older one
            string chosen = Path.GetTempFileName();
            controller.copyToDestinationFolder(package, chosen);
            // createPathToXmlDocument maps the package name to its local export path. The file
            // must still exist here because deleteOldPackageOnHdd only runs after this.
            Assert.Equal(File.ReadAllBytes(ArmDll.Helpers.PathFinder.createPathToXmlDocument(package)), File.ReadAllBytes(chosen));
            manager.deleteOldPackageOnHdd(package);
            controller.setSendedStatusNpaInDb(ids);

            // The uploaded copy in the server folder is read back, then deleted so that later
            // tests listing .xml files do not find it.
            List<Card> sent = controller.CreatePackageManager().getAllCardsFromPackage(Path.Combine(FileServerTests.Folder, package));
            File.Delete(Path.Combine(FileServerTests.Folder, package));
            // The names are sorted before comparing, so the order of cards in the package does not
            // matter.
            Assert.Equal(new[] { "Второй", "Первый" }, sent.Select(c => c.name).OrderBy(n => n));
            // Each card must carry exactly one edition whose bytes decode to the text
            // Database.Card wrote.
            Assert.All(sent, c => Assert.Equal("Текст: " + c.name, System.Text.Encoding.UTF8.GetString(Assert.Single(c.editions).wordDocument)));
            Assert.All(sent, c => Assert.Equal("Вестник " + c.name, Assert.Single(c.publications).source.name));
            // After setSendedStatusNpaInDb, no card of the territory is left unsent.
            Assert.Empty(new CardORMManager().getNotSendedNpa(territory.id));
        }

        [Fact]
        public void CardLeftOutOfThePackageIsNotMarkedSent()
        {
            Territory territory = Database.Territory("ex.006");
            Card card = ReadyCard(territory, "Без органа");
            // With no adoption subject the card is expected to be left out. Neither controller
            // below may mark it sent.
            card.adoption.subject = null;
            new CardORMManager().update(card);
            Session.CurrentSession.programmSettings.OutPackageVersion = 2;

            new PackageController(false).sendCardsToServer(new List<long> { card.id }, false, false);
            // The same id goes to the PDF package controller too.
            new PdfPackageController(false).sendCardsToServer(new List<long> { card.id }, false, false);

            // The card is read again through a session from SessionManager.getSession() rather
            // than taken from the object changed above.
            Assert.False(CardORMManager.load(SessionManager.getSession(), card.id).state.wasSend);
        }

        [Fact]
        public void RegistryResponsesAreDownloadedAppliedAndRemoved()
        {
            Territory territory = Database.Territory("ex.004");
            Card card = ReadyCard(territory, "Об ответе");
            FileServerTests.Use();
            Session.CurrentSession.programmSettings.OutPackageVersion = 2;
            Card answer = new CardORMManager().load(card.id);
            answer.state.conform = "не соответствует";
            answer.state.stateNpa = "приостановленный";
            PackageXmlManager writer = new PackageManagerFactory().CreatePackageManager();
            writer.Init("Packages", false);
            writer.addCardToPackage(answer);
            string package = writer.serializePackage();
            string exported = ArmDll.Helpers.PathFinder.createPathToXmlDocument(package);
            // The export is copied into the server folder under its own name, so the download
            // finds it while the local export stays.
            File.Copy(exported, Path.Combine(FileServerTests.Folder, package));
            // a response downloaded before but not processed waits in the download folder
            string left = ArmDll.Helpers.PathFinder.createPathInSubfolder("Response", "left.xml");
            // Overwriting is allowed, so a file of that name from an earlier run does not stop the
            // copy.
            File.Copy(exported, left, true);

            // responses returns the paths of the files it processed.
            List<string> processed = new MainForm().responses();

            // The downloaded file ends up in a Response folder under the package name.
            Assert.Contains(processed, f => f.EndsWith(Path.Combine("Response", package)));
            Assert.Contains(left, processed);
            // Both the server copy and the leftover file are removed after processing, while the
            // local export must remain.
            Assert.False(File.Exists(Path.Combine(FileServerTests.Folder, package)) || File.Exists(left));
            Assert.True(File.Exists(exported));
            State state = new CardORMManager().viewcard(card.id).state;
            Assert.Equal("не соответствует", state.conform);
            Assert.Equal("приостановленный", state.stateNpa);
            Assert.True(state.serverProcessed);
        }

        [Fact]
        public void PdfPackageFromAFileAttachesThePdfToItsCard()
        {
            Territory territory = Database.Territory("ex.005");
            Card card = ReadyCard(territory, "О PDF из файла");
            Card withPdf = new CardORMManager().load(card.id);
            withPdf.pdfs.Add(new PDF(new DateTime(2024, 10, 12)) { card = withPdf, pdfDocument = new byte[] { 37, 80, 68, 70, 9 } });
            PackageXmlManager writer = new PackageManagerFactory().CreatePdfPackageManager();
            writer.Init("Packages", false);
            writer.addCardToPackage(withPdf);
            string file = Path.Combine(Path.GetTempPath(), writer.serializePackage());
            // The package is moved from its export location into the temp folder, so the import
            // reads it from the path given by file.
            File.Move(ArmDll.Helpers.PathFinder.createPathToXmlDocument(Path.GetFileName(file)), file);
            PackageForm options = new PackageForm(false);
            // The checked PDF box sends the import down the PDF path.
            options.chkPdf.Checked = true;

            new MainForm().import(options, file);

            // The card had no PDFs before, so exactly one now exists, carrying the imported bytes.
            PDF pdf = Assert.Single(CardORMManager.load(SessionManager.getSession(), card.id).pdfs);
            Assert.Equal(new byte[] { 37, 80, 68, 70, 9 }, pdf.pdfDocument);

            // a PDF of a card that is not in the database is refused, nothing saved
            withPdf.registryId = Guid.NewGuid();
            // A new registryId and number leave the card unmatched. The expected message names
            // kind, number, adoption date and territory code.
            withPdf.adoption.number = "N-404";
            writer = new PackageManagerFactory().CreatePdfPackageManager();
            writer.Init("Packages", false);
            writer.addCardToPackage(withPdf);
            string unknown = ArmDll.Helpers.PathFinder.createPathToXmlDocument(writer.serializePackage());
            Assert.Contains("В базе нет карточки документа: Постановление № N-404 от " + withPdf.adoption.date.ToShortDateString() + ", территория ex.005",
                Assert.ThrowsAny<Exception>(() => new MainForm().import(options, unknown)).Message);
            // Still a single PDF, which shows the refused import saved nothing.
            Assert.Single(CardORMManager.load(SessionManager.getSession(), card.id).pdfs);

            // The same unmatched card is written as an ordinary card package with the PDF box
            // cleared, and that import stops at the licence check.
            Session.CurrentSession.programmSettings.OutPackageVersion = 2;
            writer = new PackageManagerFactory().CreatePackageManager();
            writer.Init("Packages", false);
            writer.addCardToPackage(withPdf);
            options.chkPdf.Checked = false;
            string cards = ArmDll.Helpers.PathFinder.createPathToXmlDocument(writer.serializePackage());
            Assert.Contains("Лицензия", Assert.ThrowsAny<Exception>(() => new MainForm().import(options, cards)).Message);
        }
    }
}
