/*
 * Keeps a Word panel's start-up data in the current user's registry. It stores user_id and card_id
 * values under a panel key, and sets the LoadBehavior value of the ArmPanel add-in. preparePanel
 * writes both ids and sets LoadBehavior to 3. swithOffAutostart writes user_id "0" and sets
 * LoadBehavior to 0. Office reads 3 as load at startup and 0 as not loaded. The readers convert
 * stored values through ToString, so ids saved as numbers and the "0" strings written when
 * resetting both parse.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Security.Permissions;

namespace ArmDll.Services.RegistryManagers
{
    public static class PanelManager
    {
        public static void preparePanel(int user_id, Int64 card_id)
        {
            RegistryKey key = openPanelSubKey();
            
            // An int is stored as a DWORD and the Int64 card id as a QWORD.
            key.SetValue("user_id", user_id);
            key.SetValue("card_id", card_id);
            SetAddinLoadBehavior(3);
            
        }
        public static int getUserId()
        {
            RegistryKey key = openPanelSubKey();

            // A missing value falls back to "0". Both the number form and the string form go
            // through ToString before converting.
            return Convert.ToInt32(key.GetValue("user_id", "0").ToString());
        }

        public static Int64 getCardId()
        {
            RegistryKey key = openPanelSubKey();
            return Convert.ToInt64(key.GetValue("card_id", "0").ToString());
        }

        public static void swithOffAutostart()
        {
            RegistryKey key = openPanelSubKey();
            key.SetValue("user_id", "0");
            SetAddinLoadBehavior(0);
        }

        public static void resetDocumentToLoad()
        {
            RegistryKey key = openPanelSubKey();
            key.SetValue("card_id", "0");
        }






        private static RegistryKey openPanelSubKey()
        {
            
            // CreateSubKey makes sure the key exists, so the writable OpenSubKey that follows does
            // not return null.
            Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Office\\Word\\savedData\\panel\\");
            return Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\Word\\savedData\\panel\\", true);
               
            
        }

        private static RegistryKey openWordSubKey(bool bWrite)
        {
            
            // The Wow6432Node path is tried first, then the normal path. The result is null when
            // neither exists, and SetAddinLoadBehavior then fails inside its try block.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\Word\\Addins\\ArmPanel", bWrite);
            if (key == null)
            {
                key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\Word\\Addins\\ArmPanel", bWrite);
            }
            return key;
        }

        public static void SetAddinLoadBehavior(int state)
        {
            try
            {
                var key = openWordSubKey(true);
                var security = key.GetAccessControl();

                string currentUserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                string environmentName = Environment.UserName;

                // The flag ends true when no Allow rule grants exactly SetValue to the current
                // user; only then is that rule added. Rights are compared with ==, so a rule
                // granting broader rights does not count.
                bool hasRightToRegisterWrite = true;
                var rules = security.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));
                foreach (System.Security.AccessControl.RegistryAccessRule r in rules)
                {
                    if ((string.Compare(r.IdentityReference.Value, currentUserName, true) == 0) &&
                        (r.AccessControlType == System.Security.AccessControl.AccessControlType.Allow) &&
                        (r.RegistryRights == System.Security.AccessControl.RegistryRights.SetValue))
                    {
                        hasRightToRegisterWrite = false;
                        break;
                    }
                }

                if (hasRightToRegisterWrite)
                {
                    security.AddAccessRule(new System.Security.AccessControl.RegistryAccessRule(currentUserName,
                    System.Security.AccessControl.RegistryRights.SetValue, System.Security.AccessControl.AccessControlType.Allow));
                    key.SetAccessControl(security);
                }

                // LoadBehavior must be a DWORD, so the value kind is set explicitly.
                key.SetValue("LoadBehavior",
                           state,
                           RegistryValueKind.DWord);
            }
            catch (Exception e)
            {
                // Any failure, such as a missing add-in key or denied access, is only written to
                // the trace. Callers get no exception.
                var str = new System.Text.StringBuilder();
                str.AppendFormat("Ошибка при попытке установить режим {0} автозагрузки плагина", state);
                str.AppendLine(); str.Append(e.ToString());
                Trace.WriteLine(str.ToString());
            }
           
            

        }

        
    }
}
