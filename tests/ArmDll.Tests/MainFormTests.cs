/*
 * Drives the main window and its forms the way a user would, with Dialogs.Answer filling or
 * closing the modal windows they open. Start shows the main window and answers the login form
 * twice, first with a wrong password. It keeps the dialog texts of the first start in _signIn.
 * Select and SelectRows pick a territory and grid rows before a menu item is clicked. StubsLog and
 * Recorded let a test wait until programs started by the window have written what they were given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Arm.UI.Domain.Services;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using ArmDll.Services.RegistryManagers;
using Microsoft.Win32;
using Xunit;

namespace ArmDll.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Holds the dialog texts of the first Start in this run only. The wrong-password message
        /// is therefore checked whichever test happens to start first.
        /// </summary>
        private static List<string> _signIn;

        /// <summary>
        /// The main window as the program starts it; the first sign-in is with a wrong password, then the right one
        /// </summary>
        private static MainForm Start()
        {
            Database.Use();
            MainForm main = new MainForm();
            string[] passwords = { "wrong", "admin" };
            int attempt = 0;
            // attempt steps through the passwords. clicking keeps a later timer tick from typing
            // again before the queued click has run.
            bool clicking = false;
            List<string> texts = Dialogs.Answer(() => main.Show(), handle: form =>
            {
                LoginForm login = form as LoginForm;
                // Other modal forms are not handled here, so Dialogs.Answer closes them with OK.
                if (login == null) return false;
                if (!clicking && attempt < passwords.Length)
                {
                    clicking = true;
                    login.tbPassword.Text = passwords[attempt++];
                    // The click is queued with BeginInvoke rather than made inside the tick, so
                    // the handler returns first. clicking is cleared just before the click so the
                    // next tick can type the next password.
                    login.BeginInvoke(new Action(() => { clicking = false; login.btnOk.PerformClick(); }));
                }
                // Returning true stops Dialogs.Answer from setting a DialogResult, so the login
                // form closes only through its own button.
                return true;
            });
            if (_signIn == null) _signIn = texts;
            return main;
        }

        private static void Select(MainForm main, string territoryCode)
        {
            main.fillTerritories();
            main.cbTerritory.SelectedItem = main.cbTerritory.Items.Cast<KeyValuePair<string, string>>().Single(i => i.Key == territoryCode);
        }

        private static void SelectRows(MainForm main, params int[] rows)
        {
            // The selection is cleared first, so only the given row indexes end up selected.
            main.dgvCards.ClearSelection();
            foreach (int row in rows) main.dgvCards.Rows[row].Selected = true;
        }

        /// <summary>
        /// The stand-ins of stubs/bin (on PATH, run-tests.sh) report what they were given in the file ARM_STUBS_LOG
        /// </summary>
        internal static string StubsLog()
        {
            string log = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The variable is set in this process's environment, so programs started afterwards
            // inherit the log path.
            Environment.SetEnvironmentVariable("ARM_STUBS_LOG", log);
            return log;
        }

        internal static string[] Recorded(string log, int lines, int seconds = 5)
        {
            // Polls every 50 ms until the log has at least the requested number of lines or time
            // runs out; 5 seconds gives at most 100 polls. It then reads the file either way, so a
            // log that never appeared throws FileNotFoundException.
            for (int i = 0; i < seconds * 20 && (!File.Exists(log) || File.ReadAllLines(log).Length < lines); i++) Thread.Sleep(50);
            return File.ReadAllLines(log);
        }

        [Fact]
        public void StartSignsInAfterAWrongPasswordAndListsTheSeedCard()
        {
            MainForm main = Start();

            Assert.Contains(_signIn, t => t.Contains("Логин или пароль введены неверно"));
            Assert.Equal("admin", Session.CurrentSession.loggedUser.login);
            Assert.Equal("admin", LoginManager.getLastLoggedUser().login);
            // ru00.000.000 is the territory of the card already in the database before the tests
            // run.
            Select(main, "ru00.000.000");
            Assert.Contains(main.dgvCards.Rows.Cast<DataGridViewRow>(), r => ((string)r.Cells["NpaName"].Value).Contains("Тестовый документ"));
            main.Close();
        }

        [Fact]
        public void StartOpensOnTheTerritoryOfTheSettingsAndOutlivesTwoTerritoriesOfOneCode()
        {
            Database.Territory("mf.006");
            string before = Session.CurrentSession.programmSettings.territory;
            Session.CurrentSession.programmSettings.territory = "mf.006";
            // The territory is saved into the settings before Start, so the window opens on
            // mf.006.
            ArmDll.Controllers.SettingsController.saveSettings();
            MainForm main = Start();
            Assert.Equal("mf.006", ((KeyValuePair<string, string>)main.cbTerritory.SelectedItem).Key);
            main.Close();
            // the search form too opens on it: the other tests search all territories
            Session.CurrentSession.programmSettings.territory = before;
            ArmDll.Controllers.SettingsController.saveSettings();

            // A second territory with the same code is added. The window must still start and stay
            // visible, and the twin is removed so later tests find a single mf.006.
            Territory twin = Database.Territory("mf.006");
            main = Start();
            new TerritoryORMManager().removeTerritory(twin);
            Assert.True(main.Visible);
            main.Close();
        }

        [Fact]
        public void CardsArePagedAndFoundByNameAndByDates()
        {
            Territory territory = Database.Territory("mf.001");
            // 21 cards with adoption days 1 to 21. The grid shows 20 per page, so page 2 holds the
            // one remaining card, expected to be number 1.
            for (int i = 1; i <= 21; i++) Database.Card(territory, "Постановление номер " + i, new DateTime(2023, 1, i));
            MainForm main = Start();
            Select(main, "mf.001");
            Assert.Equal(20, main.dgvCards.Rows.Count);
            Assert.StartsWith("Страница 1 из 2", main.lblPage.Text);
            main.btnForward_Click(null, null);
            Assert.Contains("номер 1", (string)Assert.Single(main.dgvCards.Rows.Cast<DataGridViewRow>()).Cells["NpaName"].Value);

            SearchForm search = null;
            // handle returns true, so the search form is left to close on its own after the button
            // click. search.result is read once it has closed.
            Dialogs.Answer(() => { search = new SearchForm(); search.ShowDialog(); }, handle: form =>
            {
                search.cbTerritory.SelectedIndex = 0; // "Все", not the territory of the settings
                // A name search for номер 2 matches cards 2, 20 and 21, hence three rows.
                search.tbName.Text = "номер 2";
                search.btnFind.PerformClick();
                return true;
            });
            main.showCards(search.result);
            Assert.Equal(3, main.dgvCards.Rows.Count);

            Dialogs.Answer(() => { search = new SearchForm(); search.ShowDialog(); }, handle: form =>
            {
                search.cbTerritory.SelectedIndex = 0;
                // The adoption range covers only the days of cards 20 and 21, and the creation
                // range covers all the cards, so two rows remain.
                search.dtpAdoptionFrom.Value = new DateTime(2023, 1, 20);
                search.dtpAdoptionTo.Value = new DateTime(2023, 1, 21);
                search.dtpCreateFrom.Value = new DateTime(2023, 1, 1);
                search.dtpCreateTo.Value = new DateTime(2023, 12, 31);
                search.btnFindByDate.PerformClick();
                return true;
            });
            main.showCards(search.result);
            // The last 8 characters of each name are compared; for example Постановление номер 20
            // ends in номер 20.
            Assert.Equal(new[] { "номер 20", "номер 21" }, main.dgvCards.Rows.Cast<DataGridViewRow>().Select(r => ((string)r.Cells["NpaName"].Value).Substring(((string)r.Cells["NpaName"].Value).Length - 8)));
            main.Close();
        }

        [Fact]
        public void CardsGoToTheTrashComeBackAndAreDeletedForGood()
        {
            Territory territory = Database.Territory("mf.002");
            Card card = Database.Card(territory, "О корзине", new DateTime(2023, 2, 2));
            MainForm main = Start();
            Select(main, "mf.002");
            SelectRows(main, 0);
            // Deleting from the territory view moves the card to the trash, which leaves this
            // territory's grid empty.
            main.miDelete.PerformClick();
            Assert.Equal(0, main.dgvCards.Rows.Count);

            main.miTrash.PerformClick();
            // The trash lists deleted cards of every test, so the row is found by its id cell.
            int row = main.dgvCards.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Cells["id"].Value == card.id).Index;
            SelectRows(main, row);
            main.miRestore.PerformClick();
            Select(main, "mf.002");
            Assert.Equal(card.id, main.dgvCards.Rows[0].Cells["id"].Value);

            SelectRows(main, 0);
            main.miDelete.PerformClick();
            main.miTrash.PerformClick();
            SelectRows(main, main.dgvCards.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Cells["id"].Value == card.id).Index);
            // Deleting from the trash view removes the card for good, so getAllCards no longer
            // holds its id.
            main.miDelete.PerformClick();
            Assert.DoesNotContain(card.id, new CardORMManager().getAllCards());
            main.Close();
        }

        [Fact]
        public void StateFormSetsTheStatesOfTheSelectedCards()
        {
            Territory territory = Database.Territory("mf.003");
            Card card = Database.Card(territory, "О статусах", new DateTime(2023, 3, 3));
            MainForm main = Start();
            Session.CurrentSession.programmSettings.chkSingOnReady = false;
            Select(main, "mf.003");
            SelectRows(main, 0);

            // fill sets the state fields on the first tick, and the form is then closed with OK.
            // The stored state of the selected card is checked below.
            Dialogs.Answer(() => main.miState.PerformClick(), fill: form =>
            {
                StateForm state = (StateForm)form;
                state.cbState.Text = "утративший силу";
                state.cbConform.Text = "соответствует";
                state.chkIsReady.Checked = true;
            });

            State stored = new CardORMManager().viewcard(card.id).state;
            Assert.Equal("утративший силу", stored.stateNpa);
            Assert.Equal("соответствует", stored.conform);
            Assert.True(stored.isReady);
            // The grid row has been refreshed, and its State cell contains the ready text.
            Assert.Contains("готов к выгрузке", (string)main.dgvCards.Rows[0].Cells["State"].Value);
            main.Close();
        }

        [Fact]
        public void OpenInWordStartsWordWithTheWorkingEditionAndThePanelsCard()
        {
            Territory territory = Database.Territory("mf.004");
            Card card = Database.Card(territory, "О Word", new DateTime(2023, 4, 4));
            // The log path is set before Start, so the program the window launches inherits it.
            string word = StubsLog();
            MainForm main = Start();
            Select(main, "mf.004");
            SelectRows(main, 0);

            main.miOpenInWord.PerformClick();

            // The first logged line is the program name and a space followed by the file path. The
            // path is cut out, and the file must hold the edition text.
            string file = Recorded(word, 1)[0].Substring("winword.exe ".Length).Trim();
            Assert.Equal("Текст: О Word", File.ReadAllText(file));
            Assert.Equal(card.id, PanelManager.getCardId());
            Assert.Equal(Session.CurrentSession.loggedUser.id, PanelManager.getUserId());
            // the Word host stand-in opened the file and the add-in made its toolbars
            string host = Recorded(word, 2, 60).Last();
            // The host process is ended by name with pkill, and the test waits for pkill to
            // finish.
            Process.Start("pkill", "-f WordHost.exe").WaitForExit();
            Assert.Equal("WordHost " + file + ": Standard, Task Pane, АРМ Муниципал: документ, АРМ Муниципал: редакции, АРМ Муниципал: стили, АРММуниципал", host);
            main.Close();
        }

        [Fact]
        public void PortalOpensEachSelectedCardInTheDefaultBrowser()
        {
            Territory territory = Database.Territory("mf.005");
            Card first = Database.Card(territory, "Первый на портале", new DateTime(2023, 5, 5));
            Card second = Database.Card(territory, "Второй на портале", new DateTime(2023, 5, 6));
            string browser = StubsLog();
            // A command under http\shell\open\command in HKEY_CLASSES_ROOT makes browser.exe the
            // default handler for http links.
            Registry.ClassesRoot.CreateSubKey("http\\shell\\open\\command").SetValue(null, "browser.exe %1");
            MainForm main = Start();
            Select(main, "mf.005");
            SelectRows(main, 0, 1);

            main.miPortal.PerformClick();

            string[] urls = Recorded(browser, 2);
            // Each logged URL ends with the card's registryId in upper case, one URL per selected
            // card.
            Assert.Contains(urls, u => u.EndsWith(first.registryId.ToString().ToUpper()));
            Assert.Contains(urls, u => u.EndsWith(second.registryId.ToString().ToUpper()));

            // no default browser: the cards open in the built-in window, as the message says
            Registry.ClassesRoot.DeleteSubKeyTree("http");
            // The built-in browser windows already open are counted first, so the check below sees
            // exactly two new ones, one per selected card.
            int windows = Application.OpenForms.OfType<ArmDll.UI.PopUpBrowserForm>().Count();
            // With the http key gone, exactly one message appears, and it mentions the built-in
            // window.
            Assert.Contains("встроенном окне", Assert.Single(Dialogs.Answer(() => main.miPortal.PerformClick())));
            Assert.Equal(windows + 2, Application.OpenForms.OfType<ArmDll.UI.PopUpBrowserForm>().Count());
            main.Close();
        }

        [Fact]
        public void SettingsAndServerProfilesAreSavedFromTheirForm()
        {
            Database.Use();
            SettingsForm settings = null;
            Dialogs.Answer(() => { settings = new SettingsForm(); settings.ShowDialog(); }, handle: form =>
            {
                ((ProgrammSettings)settings.pgSettings.SelectedObject).etalonWebAdress = "http://127.0.0.1/etalon";
                settings.tbProfile.Text = "copy";
                settings.tbServer.Text = "127.0.0.1,54330";
                settings.tbDatabase.Text = "ArmCopy";
                settings.tbLogin.Text = "armUser";
                settings.tbPassword.Text = "secret";
                settings.saveServer();
                settings.DialogResult = DialogResult.OK;
                return true;
            });
            Assert.Contains("copy", settings.lbServers.Items.Cast<string>());
            // The profile is checked in the stored list as well as in the form's list box.
            Assert.Equal("ArmCopy", ServerListController().Find(s => s.profileName == "copy").dbName);

            Dialogs.Answer(() => { settings = new SettingsForm(); settings.ShowDialog(); }, handle: form =>
            {
                // Saving from a new form and then reloading the settings shows that the address
                // set in the first form was kept.
                settings.btnSave.PerformClick();
                return true;
            });
            ArmDll.Controllers.SettingsController.loadSettings();
            Assert.Equal("http://127.0.0.1/etalon", Session.CurrentSession.programmSettings.etalonWebAdress);
        }

        /// <summary>
        /// Inside this class a bare ServerListController() means this method, so the controller
        /// class is reached by its full name.
        /// </summary>
        private static List<ServerConnection> ServerListController()
        {
            return ArmDll.Controllers.ServerListController.getServerConnections();
        }
    }
}
