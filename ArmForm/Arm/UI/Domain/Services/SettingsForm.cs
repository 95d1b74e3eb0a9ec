/*
 * Settings dialog. The property grid edits the current session's programmSettings object, and the
 * right-hand panel manages database connection profiles kept through ServerListController.
 * Selecting a profile copies its fields into the text boxes. Saving a profile updates or adds it
 * by name, writes the whole list back and reloads the list box. The check buttons test the file
 * server and the web search with the current settings. Every button except the settings save runs
 * its action through run, which shows any exception in an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Services.FtpManagers;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Настройки программы и профили подключения к серверу БД
    /// </summary>
    public partial class SettingsForm : Arm.Form.ArmForm
    {
        public SettingsForm()
        {
            InitializeComponent();
            // PropertyGrid edits the assigned object in place, so changes reach the session's
            // settings immediately; btnSave only calls saveSettings.
            pgSettings.SelectedObject = ArmDll.Session.CurrentSession.programmSettings;
            fillServers();
        }

        private void fillServers()
        {
            lbServers.Items.Clear();
            lbServers.Items.AddRange(new ServerListController().getServerList().ToArray());
        }

        private void lbServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every stored connection is compared with the selected name and the loop never
            // breaks, so if two profiles share a name, the last one fills the boxes.
            foreach (ServerConnection server in ServerListController.getServerConnections())
            {
                if (server.profileName != (string)lbServers.SelectedItem) continue;
                tbProfile.Text = server.profileName;
                tbServer.Text = server.serverAdress;
                tbDatabase.Text = server.dbName;
                tbLogin.Text = server.login;
                tbPassword.Text = server.password;
            }
        }

        internal void saveServer()
        {
            foreach (TextBox field in new[] { tbProfile, tbServer, tbDatabase, tbLogin, tbPassword })
            {
                // A field that is blank after trimming stops the save with a validation message,
                // before the stored list is touched.
                if (field.Text.Trim().Length > 0) continue;
                ArmDll.Forms.ValidationForm.ShowDialog("Заполните все поля профиля подключения");
                return;
            }
            List<ServerConnection> servers = ServerListController.getServerConnections();
            // Profiles are matched by exact, untrimmed profileName. An unknown name appends a new
            // connection; a known one is overwritten in place before the full list is saved.
            ServerConnection server = servers.Find(s => s.profileName == tbProfile.Text);
            if (server == null)
            {
                server = new ServerConnection { profileName = tbProfile.Text };
                servers.Add(server);
            }
            server.serverAdress = tbServer.Text;
            server.dbName = tbDatabase.Text;
            server.login = tbLogin.Text;
            server.password = tbPassword.Text;
            ServerListController.saveServerConnection(servers);
            // Reloading clears the list box, which also clears its selection.
            fillServers();
        }

        private void btnSaveServer_Click(object sender, EventArgs e)
        {
            run(saveServer);
        }

        private void btnDefaultServer_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                // Takes the profile name from the text box, not from the list selection.
                new ServerListController().changeDefaultServer(tbProfile.Text);
                fillServers();
            });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SettingsController.saveSettings();
            DialogResult = DialogResult.OK;
        }

        internal string checkFileServer()
        {
            ProgrammSettings settings = ArmDll.Session.CurrentSession.programmSettings;
            WcfManager manager = new WcfManager { url = settings.fileServerWcfAdress, login = settings.fileServerWcfLogin, pass = settings.fileServerWcfPassword };
            // Without the proxy option an empty WebProxy is assigned rather than null.
            manager.proxy = settings.useProxyForWcf ? new WebProxy(settings.proxyAdress) : new WebProxy();
            return manager.checkConnection();
        }

        internal string checkWebSearch()
        {
            return MainForm.newWebSearchForm().checkConnection(ArmDll.Session.CurrentSession.programmSettings.webSearchAdress);
        }

        private void btnCheckFileServer_Click(object sender, EventArgs e)
        {
            run(() => MessageBox.Show(checkFileServer()));
        }

        private void btnCheckWebSearch_Click(object sender, EventArgs e)
        {
            run(() => MessageBox.Show(checkWebSearch()));
        }

        /// <summary>
        /// Catches every Exception, so a failing check or save shows an error dialog and the
        /// settings dialog stays open.
        /// </summary>
        private static void run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ArmDll.Forms.ErrorForm.ShowDialog(ex);
            }
        }
    }
}
