/*
 * Remembers the login, password and id of the last logged-in user in the same per-user registry
 * key that SettingsManager uses. OpenSubKey must run first: it creates the key, keeps it in the
 * static _key and seeds defaults, so a read never meets a missing value. Login and id are stored
 * as Base64 of their UTF-8 bytes. The password is encrypted with DPAPI for the current Windows
 * user before Base64 encoding.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;
using ArmDll.DomainModel;

namespace ArmDll.Services.RegistryManagers
{
    public static class LoginManager
    {
        /// <summary>
        /// Reassigned on every OpenSubKey call and shared by both public methods.
        /// </summary>
        static RegistryKey _key;
        /// <summary>
        /// Получение последнего вводившегося пользователя
        /// </summary>
        /// <returns></returns>
        public static User getLastLoggedUser()
        {
            OpenSubKey();

            User user = new User();
            user.login = decryptString(_key.GetValue("savedLogin").ToString());
            user.password = unprotectString(_key.GetValue("savedPassword").ToString());
            string id = decryptString(_key.GetValue("savedId").ToString());
            // int.Parse throws FormatException if the stored id is not a number.
            user.id=  int.Parse(id);

            return user;
        }

        public static void saveLoggedUser(User user)
        {

            OpenSubKey();




            _key.SetValue("savedLogin", cryptString(user.login));
            _key.SetValue("savedPassword", protectString(user.password));
            string id = user.id.ToString();
            _key.SetValue("savedId", cryptString(id));

        }

        private static void OpenSubKey()
        {
            // CreateSubKey creates the path if it is missing, so the OpenSubKey call below does
            // not return null.
            Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Office\\Word\\savedData\\");

            _key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\Word\\savedData\\", true);

            // Defaults are written only for missing values, so the first call stores a default
            // login, a default password and id 1.
            if (_key.GetValue("savedLogin") == null)
                _key.SetValue("savedLogin", cryptString("admin"));

            if (_key.GetValue("savedPassword") == null)
                _key.SetValue("savedPassword", protectString("admin"));

            if (_key.GetValue("savedId") == null)
                _key.SetValue("savedId", cryptString("1"));
        }

        private static string cryptString(string input)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
        }

        private static string decryptString(string input)
        { 
            return Encoding.UTF8.GetString(Convert.FromBase64String(input));
        }

        private static string protectString(string input)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(input), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// If DPAPI cannot decrypt the value, e.g. one written as plain Base64 by cryptString, the
        /// decoded bytes are read as UTF-8 text instead.
        /// </summary>
        private static string unprotectString(string input)
        {
            byte[] data = Convert.FromBase64String(input);
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException)
            {
                return Encoding.UTF8.GetString(data);
            }
        }

    }
}
