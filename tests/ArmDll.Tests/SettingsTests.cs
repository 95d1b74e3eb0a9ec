/*
 * Saves program settings and reads them back, and manages the list of database server profiles.
 * The first test changes several settings, saves them, and clears the session copy before loading
 * again, so the values must come from storage. The second test adds a profile, makes it the
 * default, checks the current connection and the connection-string helpers, and then restores the
 * first profile as default.
 */
using System.Collections.Generic;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Services.DB;
using Xunit;

namespace ArmDll.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            // loadSettings fills Session.CurrentSession.programmSettings; a fresh load is expected
            // to give the fixed default state value.
            SettingsController.loadSettings();
            ProgrammSettings settings = Session.CurrentSession.programmSettings;
            Assert.Equal("действующий", settings.DefaultState);
            settings.fileServerWcfAdress = "http://127.0.0.1:8095";
            settings.fileServerWcfLogin = "armUser";
            settings.fileServerWcfPassword = "secret";
            settings.territory = "ru00.000.000";
            settings.chkSingOnReady = true;
            settings.OutPackageVersion = 2;
            settings.fileExt = ".docx";
            settings.PdfFeature = true;
            SettingsController.saveSettings();

            // Setting this to null means the second load must build a new object from saved
            // storage instead of returning the one already changed in memory.
            Session.CurrentSession.programmSettings = null;
            SettingsController.loadSettings();

            settings = Session.CurrentSession.programmSettings;
            Assert.Equal("http://127.0.0.1:8095", settings.fileServerWcfAdress);
            Assert.Equal("armUser", settings.fileServerWcfLogin);
            Assert.Equal("secret", settings.fileServerWcfPassword);
            Assert.Equal("ru00.000.000", settings.territory);
            Assert.True(settings.chkSingOnReady);
            Assert.Equal(2, settings.OutPackageVersion);
            Assert.Equal(".docx", settings.fileExt);
            Assert.True(settings.PdfFeature);
        }

        [Fact]
        public void ServerProfilesAreKeptAndOneIsDefault()
        {
            ServerListController controller = new ServerListController();
            List<ServerConnection> profiles = ServerListController.getServerConnections();
            // A profile named "Default", in any letter case, is expected to exist already.
            Assert.Contains(profiles, p => string.Equals(p.profileName, "Default", System.StringComparison.OrdinalIgnoreCase));
            profiles.Add(new ServerConnection { profileName = "reserve", serverAdress = "127.0.0.2", dbName = "ArmCopy", login = "arm", password = "pw" });
            // The new profile is saved before changeDefaultServer, which looks it up by name.
            ServerListController.saveServerConnection(profiles);

            controller.changeDefaultServer("reserve");

            // Once it is the default, the chosen profile is listed first and is what
            // getServerConnection returns.
            Assert.Equal("reserve", controller.getServerList()[0]);
            ServerConnection current = ServerListController.getServerConnection();
            Assert.Equal("ArmCopy", current.dbName);
            Assert.Equal("pw", current.password);
            Assert.Equal("System.Data.SqlClient", ServerListController.getConnectionStringSettings().ProviderName);
            // A connection string with integrated security and no password: GetDatabaseName reads
            // Initial Catalog, and GetPasswordText gives null.
            System.Configuration.ConnectionStringSettings integrated = new System.Configuration.ConnectionStringSettings("x", "Data Source=srv;Initial Catalog=ArmCopy;Integrated Security=true");
            Assert.Equal("ArmCopy", integrated.GetDatabaseName());
            Assert.Null(integrated.GetPasswordText());
            // Puts the first loaded profile back as the default so the stored configuration ends
            // up pointing at the original server.
            controller.changeDefaultServer(profiles[0].profileName);
            Assert.Equal(profiles[0].profileName, ServerListController.getServerConnection().profileName);
        }
    }
}
