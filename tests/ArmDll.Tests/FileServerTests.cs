/*
 * Starts a file server once per run, on a fixed port, serving a random temp folder, and points the
 * session's file-server settings at it. Manager builds a WcfManager for a given password and local
 * directory. One test uploads a package, lists it by extension, compares sizes, downloads it into
 * another folder, checks the connection report and deletes it. The other checks that a wrong
 * password is refused.
 */
using System;
using System.IO;
using System.Net;
using ArmDll.Helpers;
using ArmDll.Services.FtpManagers;
using Xunit;

namespace ArmDll.Tests
{
    public class FileServerTests
    {
        public static readonly int Port = 18095;
        private static FileServerStub.FileServer _server;
        /// <summary>
        /// A random name under the temp path gives each run an empty folder. ExchangeTests also
        /// reads and deletes uploaded files here.
        /// </summary>
        public static string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// The file-server stand-in, and the program's settings pointed at it
        /// </summary>
        public static void Use()
        {
            // The server starts only on the first call. Later calls just reset the session
            // settings, which other tests may have changed.
            if (_server == null)
            {
                _server = new FileServerStub.FileServer(Folder, Port, "armUser", "secret");
                _server.Start();
            }
            Session.CurrentSession.programmSettings.fileServerWcfAdress = "http://127.0.0.1:" + Port;
            Session.CurrentSession.programmSettings.fileServerWcfLogin = "armUser";
            Session.CurrentSession.programmSettings.fileServerWcfPassword = "secret";
            Session.CurrentSession.programmSettings.useProxyForWcf = false;
        }

        private static WcfManager Manager(string password, string directory)
        {
            Use();
            // The proxy is a new WebProxy with no address set.
            return new WcfManager { url = "http://127.0.0.1:" + Port, login = "armUser", pass = password, filesDirectory = directory, proxy = new WebProxy() };
        }

        [Fact]
        public void PackageGoesToTheServerAndBack()
        {
            // The file is written into the local Packages folder first, because upload takes only
            // a name and looks in filesDirectory.
            File.WriteAllText(PathFinder.createPathInSubfolder(PathFinder.PackagesDirectory, "wcf.test.xml"), "<package>пакет</package>");
            WcfManager manager = Manager("secret", PathFinder.PackagesDirectory);

            Assert.True(manager.upload("wcf.test.xml"));
            Assert.Contains("wcf.test.xml", manager.getListOfFileNamesOnFtp(".xml"));
            Assert.DoesNotContain("wcf.test.xml", manager.getListOfFileNamesOnFtp(".pdf"));
            // The size the server reports must match the size of the file in the server folder.
            Assert.Equal(new FileInfo(Path.Combine(Folder, "wcf.test.xml")).Length, manager.getFileSizeOnFtp("wcf.test.xml"));
            // A second manager with Response as its directory downloads the file, and download
            // returns the local path.
            string downloaded = Manager("secret", "Response").download("wcf.test.xml");
            Assert.Equal("<package>пакет</package>", File.ReadAllText(downloaded));
            // The connection report includes a file count, which is one here.
            Assert.Contains("Файлов: 1", manager.checkConnection());
            Assert.True(manager.deleteFileOnFtp("wcf.test.xml"));
            Assert.False(File.Exists(Path.Combine(Folder, "wcf.test.xml")));
            // No .xml file may be left, which also relies on ExchangeTests having removed its
            // uploads.
            Assert.Empty(manager.getListOfFileNamesOnFtp(".xml"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Exception refused = Assert.ThrowsAny<Exception>(() => Manager("wrong", "Response").checkConnection());
            Assert.Contains("Неверный логин или пароль", refused.Message);
        }
    }
}
