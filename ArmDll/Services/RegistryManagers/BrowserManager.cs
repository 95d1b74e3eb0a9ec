/*
 * Opens web viewer pages for cards identified by GUIDs, appending the upper-case GUID to the
 * viewer address from the program settings. One card opens in the built-in browser form. Several
 * cards open in the system default browser found through the registry, with the built-in form as
 * the fallback.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
using ArmDll.Forms;
using ArmDll.UI;

namespace ArmDll.Services.RegistryManagers
{
    public class BrowserManager
    {
        private const string KeyName = "http\\shell\\open\\command";

        private static string GetSystemDefaultBrowser()
        {
            string browser = string.Empty;

            try
            {
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(KeyName))
                {
                    if (key != null)
                    {
                        // The command is lowercased and stripped of quotes. When arguments follow,
                        // it is cut after the last .exe, so c:\x\b.exe -- %1 becomes c:\x\b.exe.
                        browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
                    }

                    if (!browser.EndsWith("exe") && browser != string.Empty)
                    {
                        browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing default value or any other failure is reported in a dialog, and the
                // empty string is returned.
                ErrorForm.ShowDialog(ex);
            }

            return browser;
        }

        public static void OpenPortal(List<Guid> guids)
        {
            if (guids.Count == 1)
            {
                foreach (Guid guid in guids)
                {
                    OpenNativeBrowser(Session.CurrentSession.programmSettings.webViewerCardAdress + guid.ToString().ToUpper());
                }
                return;
            }

            // The registry is read again for each of these checks and again for each card.
            if (!GetSystemDefaultBrowser().Contains("ERROR") && GetSystemDefaultBrowser() != string.Empty)
            {
                foreach (Guid guid in guids)
                {
                    OpenDefaultBrowser(Session.CurrentSession.programmSettings.webViewerCardAdress + guid.ToString().ToUpper(), GetSystemDefaultBrowser());
                }
            }
            else
            {
                ErrorForm.ShowDialog("Обозреватель по умолчанию не найден. Карточки будут открыты в встроенном окне.");
                foreach (Guid guid in guids)
                {
                    OpenNativeBrowser(Session.CurrentSession.programmSettings.webViewerCardAdress + guid.ToString().ToUpper());
                }
            }            
        }

        private static bool OpenDefaultBrowser(string url, string browserDir)
        {
            using (Process browserProcess = new Process())
            {
                browserProcess.StartInfo.FileName = browserDir;
                browserProcess.StartInfo.Arguments = url;
                // Disposing the Process object only releases its handle; the started browser keeps
                // running.
                browserProcess.Start();
            }

            return true;
        }

        private static void OpenNativeBrowser(string url)
        {
            PopUpBrowserForm webBrowserForm = new PopUpBrowserForm();
            webBrowserForm.LoadUrl(new Uri(url));
            webBrowserForm.Show();
        }
    }
}
