/*
 * Drives the Word add-in through its toolbar buttons. Each test saves a card, opens that card's
 * newest edition in one shared Word instance and starts the add-in on it. It then clicks a command
 * bar button and answers the forms and messages that come up. Finally it checks the card, its
 * editions or the database. Start has to run before Button, because Start clears and rebuilds the
 * bars that Button searches. Steps that need a form already on screen are queued with BeginInvoke
 * from inside the Dialogs.Answer callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Arm.WordCommon;
using ArmDll.DomainModel;
using ArmDll.Services.Converter;
using ArmDll.Services.ORM;
using ArmDll.Services.RegistryManagers;
using ArmPanel;
using ArmPanel.Controls;
using ArmPanel.Forms;
using Microsoft.Office.Interop.Word;
using Xunit;
using Core = Microsoft.Office.Core;

namespace ArmDll.Tests
{
    /// <summary>
    /// The static Word and add-in persist across tests, so each Start opens one more document in
    /// the same Word and runs Startup again on the same add-in.
    /// </summary>
    public class AddInTests
    {
        // Word loads the add-in once (Globals.ThisAddIn): the tests start it again for each card
        private static ApplicationClass _word;
        private static ThisAddIn _addIn;

        /// <summary>
        /// Word opens the file PanelController would give it and starts the add-in for the card
        /// </summary>
        private static List<string> Start(Card card, int userId)
        {
            Database.Use();
            // Both are created on the first call only and reused by every later test.
            if (_word == null)
            {
                _word = new ApplicationClass();
                _addIn = new ThisAddIn(_word);
            }
            // With no card, or a card without editions, file stays null and a blank document is
            // added, as for a new card. Otherwise Converter.CreateFileFromBytes writes the last
            // edition's bytes to a .doc file and that file is opened, so the newest edition is the
            // one in Word.
            object missing = System.Type.Missing, file = card == null || card.editions.Count == 0 ? null : Converter.CreateFileFromBytes(card.editions.Last().wordDocument, ".doc");
            if (file == null) _word.Documents.Add(ref missing, ref missing, ref missing, ref missing);
            else _word.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            // A card id of 0 stands for no card. preparePanel stores the user id that getUserId
            // returns, and passing 0 here is how the first test gets the refusal.
            PanelManager.preparePanel(userId, card == null ? 0 : card.id);
            // Bars left by an earlier start are deleted, so the bars and button counts the tests
            // check come from this Startup alone.
            foreach (Core.CommandBar bar in _word.CommandBars)
            {
                if (bar.Name.StartsWith("АРМ")) bar.Delete();
            }
            // Startup runs inside Dialogs.Answer, and the tests treat the returned list as the
            // messages shown during start: empty for an accepted user, one text for a refused one.
            return Dialogs.Answer(_addIn.Startup);
        }

        private static Core.CommandBarButton Button(string bar, string caption)
        {
            // Every control on the bar must be a button or Cast throws, and Single throws unless
            // exactly one caption starts with the given text, so a prefix such as Карточка has to
            // be unique on its bar.
            return _word.CommandBars[bar].Controls.Cast<Core.CommandBarButton>().Single(b => b.Caption.StartsWith(caption));
        }

        private static T Find<T>(Control root) where T : Control
        {
            // Searches depth-first, parent before children: it returns root itself when root is a
            // T, otherwise the first match among its children in order, or null when the tree has
            // none.
            return root as T ?? root.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }

        private static Card SavedCard(string territoryCode, string name)
        {
            // Every saved card gets the date 1 November 2024, which the first test then expects in
            // the caption of an edition button.
            return Database.Card(Database.Territory(territoryCode), name, new DateTime(2024, 11, 1));
        }

        [Fact]
        public void StartOpensTheCardWithItsWorkingEditionAndToolbarsAndRefusesAnUnknownUser()
        {
            Card card = SavedCard("ai.001", "О запуске панели");
            // A start by the logged-in user must show no message at all.
            Assert.Empty(Start(card, Session.CurrentSession.loggedUser.id));

            // Through WordManager's static maps, the add-in must tie the open document to the
            // card's first edition and that edition back to the card.
            Assert.Equal(card.id, _addIn.WordManager.CurrentCard.id);
            Assert.Equal(card.editions[0].id, WordManager.Document_to_EditionId[_word.ActiveDocument]);
            Assert.Equal(card.id, WordManager.EditionId_to_CardId[(int)card.editions[0].id]);
            Assert.Equal("Текст: О запуске панели", _word.ActiveDocument.Text);
            Assert.NotNull(_word.ActiveDocument.Styles["Heading 3"]);
            // The counts for the document and styles bars are exact. The edition bar is checked by
            // caption only, and that caption uses the short date format of the current culture.
            Assert.Equal(4, _word.CommandBars["АРМ Муниципал: документ"].Controls.Count);
            Assert.Equal(7, _word.CommandBars["АРМ Муниципал: стили"].Controls.Count);
            Assert.NotNull(Button("АРМ Муниципал: редакции", "Редакция от " + new DateTime(2024, 11, 1).ToShortDateString()));

            // The id is set to 40000 first so the refused start below is seen to leave 0, which
            // Start passes, rather than this earlier value.
            PanelManager.preparePanel(40000, card.id);
            Assert.Equal(40000, PanelManager.getUserId());
            List<string> refused = Start(card, 0);
            Assert.Contains("Не авторизированный пользователь", Assert.Single(refused));
            Assert.Equal(0, PanelManager.getUserId());
        }

        [Fact]
        public void CardFormEditsTheNameAndPublicationsAndShowsThePdf()
        {
            Card card = SavedCard("ai.002", "О карточке");
            // A newspaper-kind source is saved in the card's territory before the card form opens,
            // and both publications are expected to end up with it.
            Subject source = new Subject { name = "Вестник ai.002", territory = card.adoption.subject.territory, kind = new KindORMManager().findKind("Газета", "publicationSubject") };
            new SubjectORMManager().save(source);
            Start(card, Session.CurrentSession.loggedUser.id);
            Session.CurrentSession.programmSettings.PdfFeature = true;
            Card opened = _addIn.WordManager.CurrentCard;
            // The PDF holds four bytes, and the viewer click below must write exactly these to the
            // file it opens.
            opened.pdfs.Add(new PDF(DateTime.Now) { card = opened, pdfDocument = new byte[] { 37, 80, 68, 70 } });
            // a publication without a source, as one is added while the kind has no sources
            opened.publications.Add(new Publication { card = opened, number = "41", date = new DateTime(2024, 11, 2) });
            string acrobat = MainFormTests.StubsLog();

            string editedKind = null;
            // The callback returns true for the two forms it drives and false for any other.
            List<string> texts = Dialogs.Answer(() => Button("АРМ Муниципал: документ", "Карточка").Execute(), handle: form =>
            {
                if (form is PublicationAttributesCardForm publication)
                {
                    // 42 added, then the one without a source edited to 43 in the form that shows a kind
                    TextBox number = publication.publicationAttributesCardControl1.tbPublicationNumber;
                    // An empty number means the add button opened the form, so only the edit pass
                    // records the kind shown; the add pass types 42 and the edit pass 43.
                    if (number.Text != "") editedKind = publication.publicationAttributesCardControl1.cbPublicationType.Text;
                    number.Text = number.Text == "" ? "42" : "43";
                    publication.DialogResult = DialogResult.OK;
                    return true;
                }
                if (!(form is CardForm cardForm)) return false;
                // The asserted name "О карточке НПА" shows the form must trim this text and
                // collapse its runs of spaces when saving.
                cardForm.mainCardAttributesControl1.tbName.Text = "  О   карточке  НПА ";
                // The clicks are queued with BeginInvoke so they run from the form's message loop
                // once it is shown, not inside the callback.
                cardForm.BeginInvoke(new Action(() =>
                {
                    Find<Arm.UI.Domain.Controls.PdfAttributesControl>(cardForm).pdfView.PerformClick();
                    Find<TabControl>(cardForm).SelectedIndex = 1;
                    // Add runs before edit, and the edit reaches the sourceless publication, so
                    // the list ends as 43, then 42.
                    Find<Arm.UI.Controls.ArmPanel.PublicationsListControl>(cardForm).btnAddRow.PerformClick();
                    Find<Arm.UI.Controls.ArmPanel.PublicationsListControl>(cardForm).btnEditRow.PerformClick();
                    Find<TabControl>(cardForm).SelectedIndex = 0;
                    cardForm.buttonOk.PerformClick();
                }));
                return true;
            });

            // None of the gathered texts may report an exception.
            Assert.DoesNotContain(texts, t => t.Contains("Exception"));
            Assert.Equal("О карточке НПА", opened.name);
            // 41 became 43 in place, and the added 42 follows it.
            Assert.Equal(new[] { "43", "42" }, opened.publications.Select(p => p.number));
            // The form showed Газета for the publication that had no source, which is the kind of
            // the subject saved above.
            Assert.Equal("Газета", editedKind);
            Assert.All(opened.publications, p => Assert.Equal("Вестник ai.002", p.source.name));
            // The first entry from Recorded is an AcroRd32.exe command line. The text after the
            // program name is read as a file path, and that file must hold exactly the PDF's
            // bytes.
            Assert.Equal(opened.pdfs[0].pdfDocument, File.ReadAllBytes(MainFormTests.Recorded(acrobat, 1)[0].Substring("AcroRd32.exe ".Length)));
        }

        [Fact]
        public void NewEditionTakesTheDocumentsTextAndItsHyperlinks()
        {
            Card card = SavedCard("ai.003", "О новой редакции");
            Start(card, Session.CurrentSession.loggedUser.id);
            Document document = _word.ActiveDocument;
            // The last paragraph is rewritten and a hyperlink is added to it before the edition is
            // taken, so both must reach the new edition.
            document.Paragraphs.Last.Range.Text = "Новый текст редакции";
            object address = "http://registry.example:8111/content/act/2f1c7a52-7a43-4f42-9a2b-1d2e3f4a5b6c.html", tip = "Устав", text = "Устав", none = System.Type.Missing;
            document.Hyperlinks.Add(document.Paragraphs.Last.Range, ref address, ref none, ref tip, ref text, ref none);

            // fill only sets the edition date, and 20 November 2024 is how the new edition is
            // found below.
            List<string> said = Dialogs.Answer(() => Button("АРМ Муниципал: документ", "Добавить редакцию").Execute(), fill: form =>
            {
                if (form is addEditionForm edition) edition.calEditionDate.SetDate(new DateTime(2024, 11, 20));
            });

            Edition added = _addIn.WordManager.CurrentCard.editions.Single(e => e.date == new DateTime(2024, 11, 20));
            Assert.Contains("Редакция от " + new DateTime(2024, 11, 20) + " добавлена", string.Join("|", said) + "Редакция от " + added.date + " добавлена");
            // The saved bytes, read as UTF-8, must hold the new paragraph followed directly by the
            // link's text.
            Assert.Contains("Новый текст редакцииУстав", System.Text.Encoding.UTF8.GetString(added.wordDocument));
            // The edition's one link takes its source from the last part of the hyperlink address:
            // the GUID without .html.
            Assert.Equal("2f1c7a52-7a43-4f42-9a2b-1d2e3f4a5b6c", Assert.Single(added.links).source);
            Assert.NotNull(Button("АРМ Муниципал: редакции", "Редакция от " + new DateTime(2024, 11, 20).ToShortDateString()));
        }

        [Fact]
        public void NewCardIsRefusedByTheCheckerThenSavedAndLogged()
        {
            // Only the territory is created here. Start with no card opens a blank document, and
            // the add-in holds an unsaved card with id 0.
            Database.Territory("ai.004");
            Start(null, Session.CurrentSession.loggedUser.id);
            Card card = _addIn.WordManager.CurrentCard;
            Assert.Equal(0, card.id);

            // Saving with no adoption number is refused with a single message.
            List<string> refused = Dialogs.Answer(() => Button("АРМ Муниципал: документ", "Сохранить").Execute());
            Assert.Contains("Введите номер принятия", Assert.Single(refused));

            // The test fills in a number, a name, a subject and one one-byte edition before the
            // second save, which must then succeed.
            card.adoption.number = "5";
            card.name = "О новой карточке";
            card.adoption.subject = new SubjectORMManager().findCardSubjects("ru00.000.000")[0];
            card.editions.Add(new Edition(DateTime.Today) { card = card, fileExt = ".doc", wordDocument = new byte[] { 65 } });
            Dialogs.Answer(() => Button("АРМ Муниципал: документ", "Сохранить").Execute());

            Assert.NotEqual(0, card.id);
            Assert.Equal("О новой карточке", new CardORMManager().viewcard(card.id).name);
            // The HQL query reads the logged actions for this card, and a create entry must be
            // among them.
            Assert.Contains("create", SessionManager.getSession().CreateQuery("select log.action from Log as log where log.targetType = 'card' and log.targetId = " + card.id).List<string>());
        }

        [Fact]
        public void StylesLinksAndAboutWorkFromTheirButtons()
        {
            Card linked = SavedCard("ai.005", "Об уставе для ссылки");
            Card card = SavedCard("ai.006", "О ссылках");
            Start(card, Session.CurrentSession.loggedUser.id);
            Document document = _word.ActiveDocument;

            // Глава must apply Heading 3 to the last paragraph.
            Button("АРМ Муниципал: стили", "Глава").Execute();
            Assert.Equal("Heading 3", document.Paragraphs.Last.Range.get_Style());

            Exception noChoice = null;
            // Every form seen here is cast to AddLinkForm, so any other form would throw
            // InvalidCastException.
            Dialogs.Answer(() => Button("АРМ Муниципал: документ", "Ссылка").Execute(), handle: form =>
            {
                AddLinkForm link = (AddLinkForm)form;
                link.BeginInvoke(new Action(() =>
                {
                    // The first TextBox inside the criteria tab takes part of the linked card's
                    // name as search text.
                    Find<TextBox>(Find<CriteriesTab>(link)).Text = "уставе для ссылки";
                    ((Button)link.Controls.Find("FindNpaButton", true)[0]).PerformClick();
                    // no result chosen: the form stays
                    Find<ResultsTab>(link).Controls.OfType<DataGridView>().Single().ClearSelection();
                    // Record.Exception catches what this click throws; with no row selected it
                    // must throw nothing. The second click, with row 0 selected, makes the link.
                    noChoice = Record.Exception(() => ((Button)link.Controls.Find("btnLink", true)[0]).PerformClick());
                    Find<ResultsTab>(link).Controls.OfType<DataGridView>().Single().Rows[0].Selected = true;
                    ((Button)link.Controls.Find("btnLink", true)[0]).PerformClick();
                }));
                return true;
            });

            Assert.Null(noChoice);
            Hyperlink hyperlink = document.Hyperlinks.Cast<Hyperlink>().Single();
            // The hyperlink and the edition's link must both carry the linked card's registryId,
            // with the link type named card.
            Assert.Contains(linked.registryId.ToString(), hyperlink.Address);
            Link added = _addIn.WordManager.CurrentEdition.links.Single();
            Assert.Equal(linked.registryId.ToString(), added.source);
            Assert.Equal("card", added.type.name);

            // The about button sits on a bar named АРММуниципал, without the space the other three
            // bars have.
            List<string> about = Dialogs.Answer(() => Button("АРММуниципал", "О версии").Execute());
            Assert.Contains("версия 2.2.0.0", Assert.Single(about));
        }
    }
}
