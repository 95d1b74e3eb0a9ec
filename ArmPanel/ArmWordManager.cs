/*
 * Connects the Word add-in to the card database. It holds one NHibernate session opened at
 * construction, builds three custom toolbars, and turns the active Word document into a new
 * edition of a card. Adding an edition runs from addEditionSelected or addDocumentAsEdition into
 * addEditionToCard. That method shows a dialog, picks a date not used by the card's other
 * editions, rebuilds the edition's hyperlink list from the document and saves the document file.
 * save then persists the card through the ORM managers and writes a create or edit log entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Arm.WordCommon;
using ArmDll;
using ArmPanel.Toolbars;
using ArmPanel.Helpers;
using ArmPanel.Forms;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.Helpers;
using ArmDll.Services.ORM;
using NHibernate;

namespace ArmPanel
{
    public class ArmWordManager : WordManager
    {
        /// <summary>
        /// Opened in the constructor; used to load cards in addDocumentAsEdition and to store them
        /// in save.
        /// </summary>
        public ISession NHibernateSession { get; set; }

        private MainToolbar _mainToolbar;
        private StylesToolbar _stylesToolbar;
        private VersionToolbar _versionToolbar;

        private Microsoft.Office.Interop.Word.Document _doc;

        /// <summary>
        /// Globals.ThisAddIn must already be set, because the base constructor receives its
        /// Application; images are loaded here so that getImage finds them later.
        /// </summary>
        public ArmWordManager()
            : base(Globals.ThisAddIn.Application)
        {
            WordImageCreator.prepareImagesForToolBar();

            Trace.WriteLine("Global session for panel:", "session_tracking");
            NHibernateSession = ArmDll.Services.ORM.SessionManager.getSession();
        }

        
        /// <summary>
        /// Creates the three toolbars and keeps them in fields. DocumentOpen_EventHandler calls
        /// create on the same objects again, so this must run first or that handler hits null
        /// fields.
        /// </summary>
        public void addToolbars()
        {
            _mainToolbar = new MainToolbar();
            _mainToolbar.create();
            _stylesToolbar = new StylesToolbar();
            _stylesToolbar.create();
            _versionToolbar = new VersionToolbar();
            _versionToolbar.create();
        }

        /// <summary>
        /// Hides the Task Pane command bar, then disables every command bar in the application's
        /// collection.
        /// </summary>
        public void SwithOffDefPanels()
        {
           _application.CommandBars["Task Pane"].Visible = false;
            foreach (CommandBar bar in _application.CommandBars)
            {
                bar.Enabled = false;
            }
        }

        void events_DocumentBeforeClose(Microsoft.Office.Interop.Word.Document Doc, ref bool Cancel)
        {
            
        }

        /// <summary>
        /// Only a document equal to the _doc field becomes an edition, and isCard is passed as
        /// false.
        /// </summary>
        void NewDocument_EventHandler(Microsoft.Office.Interop.Word.Document Doc)
        {
            if (Doc == _doc)
            {
                addDocumentAsEdition(Doc, false);
            }
        }

        /// <summary>
        /// Traces the opened document's full path and runs create again on each toolbar.
        /// </summary>
        void DocumentOpen_EventHandler(Microsoft.Office.Interop.Word.Document Doc)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Document created {0}", Doc.FullName);
            Trace.WriteLine(sb.ToString());

            _mainToolbar.create();
            _stylesToolbar.create();
            _versionToolbar.create();
        }

        void DocumentChange_EventHandler()
        {
        }

        internal void updateEditionsBtns()
        {
            _mainToolbar.updateEditionsBtns();
        }

        /// <summary>
        /// Toolbar button handler. On success the new edition becomes current, the edition buttons
        /// are refreshed and a message reports the edition date, adding the effect date only when
        /// it is later than Edition.MinDate. A cancelled dialog returns null and ends quietly, and
        /// any exception goes to ErrorForm.
        /// </summary>
        internal void addEditionSelected(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                Card card = CurrentCard;

                bool isCard = CardController.IsCard(card);
                Edition edition = addEditionToCard(card, isCard);
                if (edition == null) return;

                CurrentEdition = edition;
                updateEditionsBtns();

                string message = "Редакция от " + edition.date.ToString() + " добавлена к карте";

                if (edition.effectDate > Edition.MinDate)
                {
                    message += ", с датой вступления в силу " + edition.effectDate.ToString();
                }

                System.Windows.Forms.MessageBox.Show(message);
                
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Returns null without showing any dialog when GetCurrentCardId yields 0; otherwise the
        /// card is loaded through the session before the dialog runs.
        /// </summary>
        internal Edition addDocumentAsEdition(Microsoft.Office.Interop.Word.Document doc, bool isCard)
        {
            int idCard = GetCurrentCardId();
            if (idCard == 0) return null;

            Card npaCard = CardORMManager.load(NHibernateSession, idCard);
            
            
            return addEditionToCard(npaCard, isCard);   
        }

        internal Edition addEditionToCard(Card card, bool isCard)
        {
            // The third argument is true when the card's state text equals "проект"; string Equals
            // compares case-sensitively.
            addEditionForm addForm = new addEditionForm(this, card, card.state.stateNpa.Equals("проект"));
            addForm.StartPosition = FormStartPosition.CenterScreen;
            addForm.ShowDialog();

            if (addForm.DialogResult != DialogResult.OK) return null;

            DateTime editionDate = addForm.calEditionDate.SelectionStart;

            // Example: with existing editions at 10:00:00 and 10:00:01, a chosen 10:00:00 becomes
            // 10:00:01 on the first pass. After the restart it becomes 10:00:02, which matches
            // nothing and is kept.
            for (int i = 0; i < card.editions.Count; i++)
            {
                if (editionDate == card.editions[i].date)
                {
                    editionDate = editionDate.AddSeconds(1);
                    // новое время сверяется со всеми редакциями заново
                    i = -1;
                }
            }

            Edition ed = new Edition(editionDate);
            // save later reads isEdited to clear the card's wasSend flag.
            ed.isEdited = true;

            // Without the checkbox the effect date is Edition.MinDate, which addEditionSelected
            // treats as no effect date.
            if (addForm.checkBoxEffectDate.Checked)
                ed.effectDate = addForm.monthCalendarEffectDate.SelectionStart;
            else
                ed.effectDate = Edition.MinDate;

            fillHyperlinkTableInEdition(ed);
            ed.fileExt = ArmDll.Session.CurrentSession.programmSettings.fileExt;

            string savedFileName;

            // With no open document no file is saved and no filename data is set on the edition.
            if (_application.Documents.Count > 0)
            {
                savedFileName = saveCurDoc(_application.ActiveDocument, ed.fileExt);
                ed.SetupDataFromFilename(savedFileName);

            }

            // Linked both ways in memory; this method writes nothing to the database itself.
            ed.card = card;
            card.editions.Add(ed);

            return ed;
        }

        /// <summary>
        /// Does nothing when no document is open; otherwise reads links from the active document.
        /// </summary>
        public void fillHyperlinkTableInEdition(Edition ed) 
        {
            if (_application.Documents.Count > 0)
            {
                fillHyperlinkTableInEdition(ed, _application.ActiveDocument);
            }        
        }

        /// <summary>
        /// Rebuilds ed.links. Links that already have a type are set aside and the list is emptied.
        /// Links are then read from the document's hyperlinks, and the typed links are appended
        /// after them. Exceptions are only traced, so a failure leaves whatever the list held at
        /// that point.
        /// </summary>
        public void fillHyperlinkTableInEdition(Edition ed, Microsoft.Office.Interop.Word.Document document) 
        {
            try
            {
                List<Link> typedLinks = new List<Link>();
                foreach (Link link in ed.links)
                {
                    if (link.type != null)
                        typedLinks.Add(link);
                }
                ed.links.Clear();

                // сбой чтения гиперссылок не теряет ссылки, введенные в редакцию
                try
                {
                    foreach (Hyperlink hlk in document.Hyperlinks)
                    {
                        // Hyperlinks missing an address or display text are skipped, as are
                        // addresses for which getGuidFromUrl returns null.
                        if (!string.IsNullOrEmpty(hlk.Address) && !string.IsNullOrEmpty(hlk.TextToDisplay))
                        {
                            Link lnk = new Link();
                            lnk.source = StringChecker.getGuidFromUrl(hlk.Address);

                            if (lnk.source != null)
                            {
                                // The screen tip becomes the description; when it is null, the
                                // extracted source is used instead.
                                lnk.description = hlk.ScreenTip;
                                if (lnk.description == null)
                                    lnk.description = lnk.source;

                                ed.links.Add(lnk);
                                lnk.edition = ed;
                            }
                        }

                    }
                }
                catch (System.Exception exc)
                { Trace.WriteLine(exc.ToString()); }
                foreach (Link lnk in typedLinks)
                {
                    lnk.edition = ed;
                    ed.links.Add(lnk);
                }

                GC.Collect();
            }
            catch (System.Exception exc)
            { Trace.WriteLine(exc.ToString()); }
        }

        /// <summary>
        /// A card with id 0 is first matched against stored cards with findCard. A match is updated
        /// and logged as an edit; otherwise the card gets the server time as createTime, is saved
        /// through the session and logged as created. A card that already has an id is saved and
        /// logged as an edit.
        /// </summary>
        internal void save(Card currentNpaCard)
        {
            CardORMManager cardORM = new CardORMManager();
            // Copies adoption.date into its _date field before the card is written.
            currentNpaCard.adoption._date = currentNpaCard.adoption.date;

            if (currentNpaCard.id == 0)
            {
                Card item = cardORM.findCard(currentNpaCard);
                if (item != null)
                {
                    cardORM.update(currentNpaCard);
                    updateNpaLog(currentNpaCard);
                }
                else
                {
                    currentNpaCard.createTime = ArmDll.Helpers.GetCurentDateTime.GetServerDateTime();
                    CardORMManager.save(NHibernateSession, currentNpaCard);
                    createNpaLog(currentNpaCard);
                }
            }
            else
            {

                // If any edition carries isEdited, the card's wasSend flag is cleared so it counts
                // as not yet sent. This loop clears the flag only on the first such edition and
                // stops.
                bool needChangeState = false;
                for (int i = 0; i < currentNpaCard.editions.Count; i++)
                {
                    if (currentNpaCard.editions[i].isEdited)
                    {
                        needChangeState = true;
                        currentNpaCard.editions[i].isEdited = false;
                        break;
                    }
                }

                if (needChangeState)
                    currentNpaCard.state.wasSend = false;

                CardORMManager.save(NHibernateSession, currentNpaCard);
                updateNpaLog(currentNpaCard);
                // Clears isEdited on the remaining editions after the save, so a later save does
                // not clear wasSend for them again.
                for (int i = 0; i < currentNpaCard.editions.Count; i++)
                {
                    if (currentNpaCard.editions[i].isEdited)
                    {
                        
                        currentNpaCard.editions[i].isEdited = false;
                    }
                }


            }
        }

        /// <summary>
        /// Writes a create entry for the card, attributed to the logged-in user. The description
        /// joins kind name, " от ", adoption date, " №" and number, subject name, and the card name
        /// in quotes and parentheses. A null kind, adoption or subject throws
        /// NullReferenceException.
        /// </summary>
        internal void createNpaLog(Card card)
        {


            //создаем запись лога
            Log log = new Log();
            log.targetId = card.id;
            log.userId = ArmDll.Session.CurrentSession.loggedUser.id;
            log.targetType = Log.TargetTypes.card();
            log.action = Log.Actions.create();

            string description = card.kind.name + " от ";
            description += card.adoption.date;
            description += " №" + card.adoption.number;
            description += " " + card.adoption.subject.name;
            description += " ('" + card.name + "')";
            log.description = description;

            LogORMManager logORM = new LogORMManager();
            logORM.save(log);


        }

        /// <summary>
        /// Builds the same entry as createNpaLog, but with the edit action.
        /// </summary>
        internal void updateNpaLog(Card card)
        {

            Log log = new Log();
            log.targetId = card.id;
            log.userId = ArmDll.Session.CurrentSession.loggedUser.id;
            log.targetType = Log.TargetTypes.card();
            log.action = Log.Actions.edit();


            string description = card.kind.name + " от ";
            description += card.adoption.date;
            description += " №" + card.adoption.number;
            description += " " + card.adoption.subject.name;
            description += " ('" + card.name + "')";
            log.description = description;

            LogORMManager logORM = new LogORMManager();
            logORM.save(log);
        }
    }
}
