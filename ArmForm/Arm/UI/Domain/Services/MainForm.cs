/*
 * Main window. On load it reads settings, sets the server connection and asks for a login, then
 * lists the selected territory's documents. One list of card ids is held in _cards and shown
 * PageSize rows at a time. The territory, search and trash views each replace that list and go
 * back to the first page. _trash tells refreshView which view to rebuild after delete, restore,
 * state change, import, export or registry responses. Handlers run their work through run, which
 * shows any exception in an error dialog. Territory and settings dialogs refill the territory list
 * when they close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArmDll;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.Helpers;
using ArmDll.ISessionExtensions;
using ArmDll.ModelXmlPackage;
using ArmDll.Services.ORM;
using ArmDll.Services.RegistryManagers;
using ArmForm.UI;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Главное окно: документы территории по страницам, поиск, корзина, статусы, Word, портал, настройки
    /// </summary>
    public partial class MainForm : Arm.Form.ArmForm
    {
        /// <summary>
        /// Rows per grid page. showPage also derives the page count from it.
        /// </summary>
        private const int PageSize = 20;
        /// <summary>
        /// Ids of the current view, paged by showPage. They are only ever replaced as a whole,
        /// never edited in place.
        /// </summary>
        private IList _cards = new List<long>();
        /// <summary>
        /// Zero-based page index. Back and Forward are enabled only while a step keeps it within
        /// 0..pages-1.
        /// </summary>
        private int _page;
        /// <summary>
        /// True while the trash view is shown, so refreshView rebuilds the trash instead of the
        /// territory list.
        /// </summary>
        private bool _trash;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Settings come first, then the server connection and the session manager. All of this
            // happens before the login dialog opens.
            SettingsController.loadSettings();
            ArmDll.Session.CurrentSession.srvConnection = ServerListController.getServerConnection();
            SessionManager.reInitSessionManager();
            // Cancelling the login closes the main window at once.
            if (!signIn())
            {
                Close();
                return;
            }
            new TerritoryORMManager().checkTerritory();
            // The settings, territories and users menus are enabled only for a user holding the
            // settings right.
            miSettings.Enabled = miTerritories.Enabled = miUsers.Enabled = AccessCheck.hasRight(ArmDll.Session.CurrentSession.loggedUser, AccessCheck.settings());
            run(fillTerritories);
        }

        private bool signIn()
        {
            using (LoginForm login = new LoginForm(LoginManager.getLastLoggedUser()))
            {
                // The user is stored in the session and saved as last logged user only after OK.
                // LoginForm is disposed by using on every path.
                if (login.ShowDialog(this) != DialogResult.OK) return false;
                ArmDll.Session.CurrentSession.loggedUser = login.user;
                LoginManager.saveLoggedUser(login.user);
                Text = "АРМ Муниципал - " + login.user.login;
                return true;
            }
        }

        internal void fillTerritories()
        {
            // The handler is detached while the combo is refilled, so the refill does not trigger
            // card loads. One explicit showTerritoryCards follows instead.
            cbTerritory.SelectedIndexChanged -= cbTerritory_SelectedIndexChanged;
            ISessionTerritoryExtensions.fillTerritories(cbTerritory);
            cbTerritory.SelectedIndexChanged += cbTerritory_SelectedIndexChanged;
            showTerritoryCards();
        }

        internal Territory currentTerritory()
        {
            if (cbTerritory.SelectedItem == null) return null;
            // Combo items are KeyValuePair<string, string>. The Key is what the territory is
            // looked up by.
            return new TerritoryORMManager().findTerritory(((KeyValuePair<string, string>)cbTerritory.SelectedItem).Key);
        }

        internal void showTerritoryCards()
        {
            Territory territory = currentTerritory();
            _trash = false;
            // With no territory selected the list is empty, and the label reads page 1 of 1 with 0
            // documents.
            showCards(territory == null ? new List<long>() : new CardORMManager().getCardsByTerritory(territory.id));
        }

        internal void showCards(IList cards)
        {
            _cards = cards;
            _page = 0;
            showPage();
        }

        private void showPage()
        {
            new FormFiller().fillCardRows(dgvCards, _cards, _page, PageSize);
            // Ceiling division with a minimum of 1. For example, 0 cards give 1 page, 20 give 1,
            // 21 give 2 and 45 give 3.
            int pages = Math.Max(1, (_cards.Count + PageSize - 1) / PageSize);
            lblPage.Text = "Страница " + (_page + 1) + " из " + pages + (_trash ? ", корзина" : "") + ", документов: " + _cards.Count;
            // At 45 cards, page 0 enables only Forward and page 2 enables only Back.
            btnBack.Enabled = _page > 0;
            btnForward.Enabled = _page < pages - 1;
        }

        internal List<long> selectedCards()
        {
            List<long> ids = new List<long>();
            foreach (DataGridViewRow row in dgvCards.SelectedRows)
            {
                ids.Add((long)row.Cells["id"].Value);
            }
            // The hint for an empty selection is shown here, so callers only need to return on an
            // empty list.
            if (ids.Count == 0) ValidationForm.ShowDialog("Выберите документы в списке");
            return ids;
        }

        private void run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        private void cbTerritory_SelectedIndexChanged(object sender, EventArgs e)
        {
            run(showTerritoryCards);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back is disabled on the first page, so the index cannot go below 0 through this
            // button.
            _page--;
            run(showPage);
        }

        internal void btnForward_Click(object sender, EventArgs e)
        {
            _page++;
            run(showPage);
        }

        private void miTerritoryCards_Click(object sender, EventArgs e)
        {
            run(showTerritoryCards);
        }

        private void miTrash_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                _trash = true;
                // Same state changes as showCards, plus the trash flag.
                _cards = new CardORMManager().getDeletedNpa();
                _page = 0;
                showPage();
            });
        }

        private void miSearch_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                using (SearchForm search = new SearchForm())
                {
                    // Search results replace the list but leave _trash as it was. A later
                    // refreshView therefore shows the territory or trash view again, not the
                    // search.
                    if (search.ShowDialog(this) == DialogResult.OK) showCards(search.result);
                }
            });
        }

        private void refreshView()
        {
            // miTrash_Click has its own run, which nests harmlessly inside the caller's run.
            if (_trash) miTrash_Click(null, null);
            else showTerritoryCards();
        }

        private void miDelete_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                List<long> ids = selectedCards();
                if (ids.Count == 0) return;
                new CardController().delete(ids);
                refreshView();
            });
        }

        private void miRestore_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                List<long> ids = selectedCards();
                if (ids.Count == 0) return;
                new CardController().restore(ids);
                refreshView();
            });
        }

        private void miState_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                List<long> ids = selectedCards();
                if (ids.Count == 0) return;
                // The state dialog starts from the first selected card's state, but its result is
                // applied to every selected card.
                using (StateForm state = new StateForm(new CardORMManager().viewcard(ids[0]).state))
                {
                    if (state.ShowDialog(this) != DialogResult.OK) return;
                    new CardController().setResponse(ids, state.conform, state.stateNpa, state.wasSend, state.serverProcessed, state.isReady);
                }
                refreshView();
            });
        }

        private void miOpenInWord_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                List<long> ids = selectedCards();
                // Only the first selected card is opened. miNewCard_Click passes 0 as the id
                // instead.
                if (ids.Count > 0) new PanelController().lanchNpaPanel(ids[0]);
            });
        }

        private void miNewCard_Click(object sender, EventArgs e)
        {
            run(() => new PanelController().lanchNpaPanel(0));
        }

        private void miPortal_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                List<Guid> guids = new List<Guid>();
                foreach (long id in selectedCards())
                {
                    // One viewcard query per selected card. Nothing opens when no guid was
                    // collected.
                    guids.Add(new CardORMManager().viewcard(id).registryId);
                }
                if (guids.Count > 0) BrowserManager.OpenPortal(guids);
            });
        }

        private void miExport_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                using (PackageForm options = new PackageForm(true))
                {
                    if (options.ShowDialog(this) != DialogResult.OK) return;
                    export(options);
                }
                refreshView();
            });
        }

        /// <summary>
        /// Выгрузка выбранных или не выгруженных документов территории
        /// </summary>
        internal void export(PackageForm options)
        {
            List<long> ids;
            // The ids are the selected cards, or else the territory's unsent addition-info
            // documents, or else its unsent documents. The last two need a selected territory.
            if (options.selected) ids = selectedCards();
            else if (options.additionInfo) ids = new CardORMManager().getNotSendedAddInfo(currentTerritory().id);
            else ids = new CardORMManager().getNotSendedNpa(currentTerritory().id);
            if (ids.Count == 0)
            {
                // In selected mode selectedCards has already shown its hint, so this message is
                // only for the other two modes.
                if (!options.selected) ValidationForm.ShowDialog("Нет документов для выгрузки");
                return;
            }
            // The PDF path ignores stateMode. A negative stateMode picks the overload without
            // state mode and project edition.
            if (options.pdf) new PdfPackageController(options.additionInfo).sendCardsToServer(ids, options.toServer, options.toFile);
            else if (options.stateMode < 0) new PackageController(options.additionInfo).sendCardsToServer(ids, options.toServer, options.toFile);
            else new PackageController(options.additionInfo).sendCardsToServer(ids, options.toServer, options.toFile, options.stateMode, options.withProjectEdition);
        }

        private void miImport_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                using (PackageForm options = new PackageForm(false))
                using (OpenFileDialog file = new OpenFileDialog { Filter = "Пакеты (*.xml)|*.xml" })
                {
                    // The options dialog comes first. Because of short-circuit evaluation,
                    // cancelling it means the file dialog never opens, and cancelling either stops
                    // the import.
                    if (options.ShowDialog(this) != DialogResult.OK || file.ShowDialog(this) != DialogResult.OK) return;
                    import(options, file.FileName);
                }
                refreshView();
            });
        }

        internal void import(PackageForm options, string fileName)
        {
            if (options.pdf) new PdfPackageController(false).LoadPackage(fileName);
            else if (options.stateMode < 0) new ResponseController().loadCardsFromLocalXmlFile(fileName);
            else new ResponseController().loadCardsFromLocalXmlFile(fileName, options.stateMode, options.withProjectEdition);
        }

        /// <summary>
        /// Ответы реестра: пакеты с файлового сервера применяются к документам и удаляются
        /// </summary>
        internal List<string> responses()
        {
            ResponseController controller = new ResponseController();
            // Each downloaded file is processed and then deleted. The returned list still names
            // the deleted files, for the summary message.
            List<string> files = controller.donloadPackagesFromServer();
            foreach (string file in files)
            {
                controller.processResponseFromXmlFile(file);
                controller.deleteLoadedFile(file);
            }
            return files;
        }

        private void miResponses_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                List<string> files = responses();
                // Only file names are shown, one per line.
                MessageBox.Show(files.Count == 0 ? "Ответов реестра нет" : "Обработаны ответы реестра:\n" + string.Join("\n", files.Select(Path.GetFileName)));
                refreshView();
            });
        }

        private void showDialog(System.Windows.Forms.Form form)
        {
            run(() =>
            {
                // The form is disposed once its dialog closes. Exceptions from it end in run's
                // error dialog.
                using (form)
                {
                    form.ShowDialog(this);
                }
            });
        }

        private void miTerritories_Click(object sender, EventArgs e)
        {
            // The territory list is refilled after the dialog, whatever its result.
            showDialog(new TerritoriesForm());
            run(fillTerritories);
        }

        private void miUsers_Click(object sender, EventArgs e)
        {
            run(() => showDialog(new UsersForm()));
        }

        private void miActivityReport_Click(object sender, EventArgs e)
        {
            run(() => showDialog(new ActivityReportForm()));
        }

        private void miActs_Click(object sender, EventArgs e)
        {
            // currentTerritory is null when no territory is selected, and ActsForm stores it as
            // given.
            run(() => showDialog(new ActsForm(currentTerritory())));
        }

        /// <summary>
        /// Новая версия или сборка на сервере обновлений
        /// </summary>
        internal static string updatesMessage()
        {
            UpdatesController updates = new UpdatesController();
            string version = updates.checkNewVersion();
            // An empty string means nothing new. A newer version is reported instead of a newer
            // build, and the build is checked only when there is no new version.
            if (version != "") return "Доступна новая версия " + version;
            string build = updates.checkNewBuild();
            return build != "" ? "Доступна новая сборка " + build : "Обновлений нет";
        }

        private void miUpdates_Click(object sender, EventArgs e)
        {
            run(() => MessageBox.Show(updatesMessage()));
        }

        /// <summary>
        /// Форма веб-поиска с прокси из настроек
        /// </summary>
        internal static WebSearchForm newWebSearchForm()
        {
            ProgrammSettings settings = ArmDll.Session.CurrentSession.programmSettings;
            WebSearchForm form = new WebSearchForm();
            // The proxy is used only when useProxyForWebLinks is set. Credentials are added only
            // for a non-empty proxy login.
            if (settings.useProxyForWebLinks)
            {
                form.proxy = new System.Net.WebProxy(settings.proxyAdress);
                if (settings.proxyLogin != "") form.proxy.Credentials = new System.Net.NetworkCredential(settings.proxyLogin, settings.proxyPassword);
            }
            return form;
        }

        private void miWebSearch_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                using (WebSearchForm form = newWebSearchForm())
                {
                    form.setServerAdress(ArmDll.Session.CurrentSession.programmSettings.webSearchAdress);
                    form.ShowDialog(this);
                }
            });
        }

        private void miSettings_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                using (SettingsForm settings = new SettingsForm())
                {
                    settings.ShowDialog(this);
                }
                // Refilling territories also reloads the selected territory's cards and leaves the
                // trash view.
                fillTerritories();
            });
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
