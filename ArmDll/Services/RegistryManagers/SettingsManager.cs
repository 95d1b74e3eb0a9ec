/*
 * Loads and saves the program settings as values under the same per-user registry key that
 * LoginManager uses. OpenSubKey must run before any access: it creates the key, stores it in _key
 * and seeds a default for every value getSettings reads. This is why getSettings can call ToString
 * on each value without a null check. Booleans are stored as text and parsed back,
 * OutPackageVersion is stored as a DWORD, and credentials pass through StringChecker when written
 * and read. saveSettings writes in separate groups, so a failure in one group is only traced and
 * the later groups are still written.
 */
using System;
using Microsoft.Win32;
using ArmDll.DomainModel;
using System.Diagnostics;
using ArmDll.Helpers;

namespace ArmDll.Services.RegistryManagers
{
    public static class SettingsManager
    {
        static RegistryKey _key;
        
        public static ProgrammSettings getSettings()
        {
             OpenSubKey();

            // useProxyForWcf is read from the value named useProxyForFTP, the name saveSettings
            // writes. Boolean.Parse ignores case, so both the seeded "false" and the
            // "True"/"False" from bool.ToString parse. EditorShortcut and DigitalSigning are read
            // with as string and become null instead of throwing if the value is not a string. The
            // (int) cast needs OutPackageVersion to be stored as a DWORD.
            ProgrammSettings settings = new ProgrammSettings()
            {                
                //настройки адреса файл-сервера из реестра
                fileServerWcfAdress = _key.GetValue("fileServerWcfAdress").ToString(),                
                fileServerWcfLogin = StringChecker.decryptString(_key.GetValue("fileServerWcfLogin").ToString()),
                fileServerWcfPassword = StringChecker.decryptString(_key.GetValue("fileServerWcfPassword").ToString()),

                //настройки прокси-сервера из реестра
                proxyAdress = _key.GetValue("proxyAdress").ToString(),
                proxyLogin = StringChecker.decryptString(_key.GetValue("proxyLogin").ToString()),
                proxyPassword = StringChecker.decryptString(_key.GetValue("proxyPassword").ToString()),
                useProxyForWcf = Boolean.Parse(_key.GetValue("useProxyForFTP").ToString()),
                useProxyForWebLinks = Boolean.Parse(_key.GetValue("useProxyForWebLinks").ToString()),

                //территория по умолчанию
                territory = _key.GetValue("territory").ToString(),
                chkSingOnReady = Boolean.Parse(_key.GetValue("isReadyChk").ToString()),

                webSearchAdress = _key.GetValue("webSearchAdress").ToString(),
                webViewerAdress = _key.GetValue("webViewerAdress").ToString(),
                webViewerCardAdress = _key.GetValue("webViewerCardAdress").ToString(),
                etalonWebAdress = _key.GetValue("etalonWebAdress").ToString(),
                etalonViewAdress = _key.GetValue("etalonViewAdress").ToString(),
                DefaultState = _key.GetValue("DefaultState").ToString(),

                fileExt = _key.GetValue("fileExt").ToString(),
                EditorShortcut=(_key.GetValue("EditorShortcut") as string),
                DigitalSigning = (_key.GetValue("DigitalSigning") as string),
                OutPackageVersion=(int)( _key.GetValue("OutPackageVersion")),
                wordUseWKey = Boolean.Parse(_key.GetValue("wordUseWKey").ToString()),
                wordUseRunAs = Boolean.Parse(_key.GetValue("wordUseRunAs").ToString()),
                PdfFeature = Boolean.Parse(_key.GetValue("PdfFeature").ToString()),
           
            };

            return settings;
            
        }

        public static void saveSettings(ProgrammSettings settings)
        {
            OpenSubKey();

            // Each try block covers one group of values. An exception goes to Trace and the next
            // group is still saved, so a partial save is possible and the caller is not told.
            try
            {
                //сохраняем настройки адреса  файл-серверса в реестр
                _key.SetValue("fileServerWcfAdress", settings.fileServerWcfAdress);
                _key.SetValue("fileServerWcfLogin", StringChecker.cryptString(settings.fileServerWcfLogin));
                _key.SetValue("fileServerWcfPassword", StringChecker.cryptString(settings.fileServerWcfPassword));
            }

            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }

            try
            {
                //сохраняем настройки прокси-сервера в реестр
                _key.SetValue("proxyAdress", settings.proxyAdress);
                _key.SetValue("proxyLogin", StringChecker.cryptString(settings.proxyLogin));
                _key.SetValue("proxyPassword", StringChecker.cryptString(settings.proxyPassword));
            }

            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }

            try
            {
                //настройки использования прокси-сервера
                _key.SetValue("useProxyForFTP", settings.useProxyForWcf.ToString());
                _key.SetValue("useProxyForWebLinks", settings.useProxyForWebLinks.ToString());
            }

            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }

            try
            {
                //территория по умолчанию
                _key.SetValue("territory", settings.territory);
                _key.SetValue("isReadyChk", settings.chkSingOnReady.ToString());
            }

            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
            try
            {
                _key.SetValue("webSearchAdress", settings.webSearchAdress);
                _key.SetValue("webViewerAdress", settings.webViewerAdress);
                _key.SetValue("webViewerCardAdress", settings.webViewerCardAdress);
                _key.SetValue("etalonWebAdress", settings.etalonWebAdress);
                _key.SetValue("etalonViewAdress", settings.etalonViewAdress);
            }
            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
            try
            {              
                _key.SetValue("fileExt", settings.fileExt);
                _key.SetValue("EditorShortcut", settings.EditorShortcut);
                _key.SetValue("DigitalSigning", settings.DigitalSigning);
                // Stored as a DWORD so that the (int) cast of the boxed value in getSettings
                // succeeds.
                _key.SetValue("OutPackageVersion", settings.OutPackageVersion,RegistryValueKind.DWord);
            }
            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
            try
            {
                // Booleans are stored as the strings "True" or "False", a casing Boolean.Parse in
                // getSettings accepts.
                _key.SetValue("wordUseRunAs", settings.wordUseRunAs.ToString(), RegistryValueKind.String);
                _key.SetValue("wordUseWKey", settings.wordUseWKey.ToString(), RegistryValueKind.String);
                _key.SetValue("PdfFeature", settings.PdfFeature.ToString(), RegistryValueKind.String);
            }
            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }

            try
            {
                // DefaultState.ToString throws if DefaultState is null, and that exception is
                // traced like the others.
                _key.SetValue("DefaultState", settings.DefaultState.ToString(), RegistryValueKind.String);
            }
            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
        }

        /// <summary>
        /// Uses the same key path as LoginManager.OpenSubKey, so both managers share one registry
        /// key. Values are seeded only when missing and are never overwritten here.
        /// </summary>
        private static void OpenSubKey()
        {
            Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Office\\Word\\savedData\\");

            _key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\Word\\savedData\\", true);

            if (_key.GetValue("fileServerWcfAdress") == null)
                _key.SetValue("fileServerWcfAdress", "");

            if (_key.GetValue("fileServerWcfLogin") == null)
                _key.SetValue("fileServerWcfLogin", StringChecker.cryptString(""));

            if (_key.GetValue("fileServerWcfPassword") == null)
                _key.SetValue("fileServerWcfPassword", StringChecker.cryptString(""));

            if (_key.GetValue("proxyAdress") == null)
                _key.SetValue("proxyAdress", "");

            if (_key.GetValue("proxyLogin") == null)
                _key.SetValue("proxyLogin", StringChecker.cryptString(""));

            if (_key.GetValue("proxyPassword") == null)
                _key.SetValue("proxyPassword", StringChecker.cryptString(""));

            if (_key.GetValue("useProxyForFTP") == null)
                _key.SetValue("useProxyForFTP", "false");

            if (_key.GetValue("useProxyForWebLinks") == null)
                _key.SetValue("useProxyForWebLinks", "false");

            // Default territory code used until the user saves another.
            if (_key.GetValue("territory") == null)
                _key.SetValue("territory", "00.000.000");

            if (_key.GetValue("isReadyChk") == null)
                _key.SetValue("isReadyChk", "false");

            // The default state is the first entry of Helpers.StateValue.State.
            if (_key.GetValue("DefaultState") == null)
                _key.SetValue("DefaultState", Helpers.StateValue.State[0]);

            // Default service and viewer addresses; saveSettings replaces them with whatever the
            // settings object holds.
            if (_key.GetValue("webSearchAdress") == null)
                _key.SetValue("webSearchAdress", "http://rnla-service.scli.ru:8080/rnla-links/ws");

            if (_key.GetValue("webViewerAdress") == null)
                _key.SetValue("webViewerAdress", "http://rnla-service.scli.ru:8080/rnla-links/ws/content/act/");

            if (_key.GetValue("webViewerCardAdress") == null)
                _key.SetValue("webViewerCardAdress", "http://pravo-search.minjust.ru/bigs/showDocumentWithTemplate.action?id=");

            if (_key.GetValue("etalonWebAdress") == null)
                _key.SetValue("etalonWebAdress", "http://localhost/webservice.etalonplus");

            if (_key.GetValue("etalonViewAdress") == null)
                _key.SetValue("etalonViewAdress", "http://localhost/webservice.etalonplus/ru/search_advanced/index.php?act4=2&docID4=");
     


            if (_key.GetValue("fileExt") == null)
                _key.SetValue("fileExt", ".doc");

            // Seeded as an empty string, so the as string read in getSettings returns an empty
            // string, not null.
            if (_key.GetValue("EditorShortcut") == null)
                _key.SetValue("EditorShortcut", "", RegistryValueKind.String);

            if (_key.GetValue("DigitalSigning") == null)
                _key.SetValue("DigitalSigning", "default");

            // Seeded as DWORD 1 so the (int) cast in getSettings works on the first run.
            if (_key.GetValue("OutPackageVersion") == null)
                _key.SetValue("OutPackageVersion", 1, RegistryValueKind.DWord);

            if (_key.GetValue("wordUseWKey") == null)
                _key.SetValue("wordUseWKey", "false", RegistryValueKind.String);

            if (_key.GetValue("wordUseRunAs") == null)
                _key.SetValue("wordUseRunAs", "false", RegistryValueKind.String);

            if (_key.GetValue("PdfFeature") == null)
                _key.SetValue("PdfFeature", "false", RegistryValueKind.String);
        }
    }
}
