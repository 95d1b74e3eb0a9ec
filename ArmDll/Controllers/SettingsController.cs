/*
 * Saves and loads the program settings held on the current session through SettingsManager. Any
 * exception from either call is written to the trace and swallowed, so callers get no error. A
 * failed load leaves the session's previous settings in place.
 */
using System;
using System.Windows.Forms;
using ArmDll.Services.RegistryManagers;
using Arm.Resources;
using ArmDll.Services.FtpManagers;
using ArmDll.DomainModel;
using System.Diagnostics;
using ArmDll.ModelXmlPackage;
using ArmDll.Helpers;
namespace ArmDll.Controllers
{
    public static class SettingsController
    {
        public static void saveSettings()
        {
            try
            {
                SettingsManager.saveSettings(Session.CurrentSession.programmSettings);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        public static void loadSettings()
        {
            try
            {
                Session.CurrentSession.programmSettings = SettingsManager.getSettings();                
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
    }
}
