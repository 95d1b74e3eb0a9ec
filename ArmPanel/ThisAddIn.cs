/*
 * Word add-in lifecycle. Startup loads the settings, sets the server connection, reinitialises the
 * session manager and signals that the panel has loaded. It then opens the card chosen by the
 * panel manager, ties an open document to the card's newest edition and adds the toolbars. Any
 * exception there reports a failed start and shows the error. Shutdown turns autostart off.
 */
using System;
using System.Linq;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.ISessionExtensions;
using ArmDll.Services.ORM;
using ArmDll.Services.RegistryManagers;
using ArmPanel.Helpers;
using Word = Microsoft.Office.Interop.Word;

namespace ArmPanel
{
    /// <summary>
    /// Надстройка, которую загружает Word: при запуске открывает панель для карточки, подготовленной программой (PanelController.lanchNpaPanel)
    /// </summary>
    public class ThisAddIn
    {
        public ThisAddIn(Word.Application application)
        {
            Application = application;
            // Registering the instance globally lets other code reach the add-in and its
            // Application.
            Globals.ThisAddIn = this;
        }

        public Word.Application Application { get; private set; }

        internal ArmWordManager WordManager { get; private set; }

        public void Startup()
        {
            try
            {
                // The settings are loaded before the server connection is read, and the session
                // manager is reinitialised only after the connection is set.
                SettingsController.loadSettings();
                ArmDll.Session.CurrentSession.srvConnection = ServerListController.getServerConnection();
                SessionManager.reInitSessionManager();
                PanelController.panelLoaded();
                // WordManager must exist before openCard, which loads through
                // WordManager.NHibernateSession.
                WordManager = new ArmWordManager();
                WordManager.CurrentCard = openCard(PanelManager.getCardId());
                // Without an open document, the card is still opened but no edition is bound.
                if (Application.Documents.Count > 0)
                {
                    new WordTextFormatter(Application.ActiveDocument);
                    // The newest edition by date is used; a new card with no editions gives null,
                    // and nothing is bound.
                    Edition working = WordManager.CurrentCard.editions.OrderBy(e => e.date).LastOrDefault();
                    if (working != null)
                    {
                        WordManager.CurrentEdition = working;
                        // The ids are cast to int for the two static maps linking document to
                        // edition and edition to card.
                        Arm.WordCommon.WordManager.Document_to_EditionId[Application.ActiveDocument] = (int)working.id;
                        Arm.WordCommon.WordManager.EditionId_to_CardId[(int)working.id] = (int)WordManager.CurrentCard.id;
                    }
                }
                WordManager.addToolbars();
            }
            catch (Exception ex)
            {
                // Any failure in the steps above, including openCard, ends up here.
                new PanelController().startFail();
                ErrorForm.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Карточка из БД или новая (id 0) с видом, органом принятия территории из настроек и статусом по умолчанию
        /// </summary>
        private Card openCard(long cardId)
        {
            // A nonzero id loads the stored card; id 0 builds a new unsaved card.
            if (cardId != 0) return CardORMManager.load(WordManager.NHibernateSession, cardId);
            Card card = new Card();
            CardController.SetCardKindTypeName(card, "card");
            // The territory comes from the program settings, and its first adopting body becomes
            // the card's.
            ISessionCardExtensions.SetFirstSubjectOfTerritory(card, new TerritoryORMManager().findTerritory(ArmDll.Session.CurrentSession.programmSettings.territory));
            card.adoption.date = DateTime.Today;
            card.state.stateNpa = ArmDll.Session.CurrentSession.programmSettings.DefaultState;
            return card;
        }

        public void Shutdown()
        {
            // Only autostart is turned off on shutdown.
            PanelManager.swithOffAutostart();
        }
    }
}
