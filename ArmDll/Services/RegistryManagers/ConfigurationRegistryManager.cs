/*
 * Keeps server connection profiles under the current user's registry hive, with one subkey per
 * profile name below a fixed base path. The connection string and provider name are stored
 * encrypted through StringChecker, and the default flag is stored as a DWORD. Opening a profile
 * key creates it when absent and fills any missing value with built-in values, so loading an
 * unknown name creates that profile. readConfig makes sure at least one profile exists and then
 * loads every subkey; writeConfig writes each given profile back.
 */
using System;
using ArmDll.DomainModel;
using Microsoft.Win32;
using System.Configuration;
using ArmDll.ModelXmlPackage;
using ArmDll.Helpers;

namespace ArmDll.Services.RegistryManagers
{
    public class ConfigurationRegistryManager : global::ArmDll.DomainModel.IArmConfigurationManager 
    {
        /// <summary>
        /// Ends with a backslash so a profile name can be appended directly to form its subkey
        /// path.
        /// </summary>
        static readonly string strKeyName = @"Software\mellelin\am\2.2\db\";
        static readonly RegistryKey hive = Registry.CurrentUser;

        /// <summary>
        /// Creating the subkey first ensures the writable open that follows finds it. Missing
        /// values are written encrypted, so the load methods can decrypt them like saved ones.
        /// </summary>
        private static RegistryKey OpenConnectionStringSettingsKey(string connectionStringName)
        {
            string strKeyPath = strKeyName + connectionStringName + "\\";
            
            hive.CreateSubKey(strKeyPath);

            RegistryKey key = hive.OpenSubKey(strKeyPath, true);
            if (key.GetValue("ConnectionString") == null)
            {
                key.SetValue("ConnectionString", StringChecker.cryptString("Data Source=localhost\\sqlexpress;Initial Catalog=ArmMunicipal;User ID=armUser;Password=YOUR_PASSWORD;Persist Security Info=True;"), RegistryValueKind.String);
            }
            if (key.GetValue("ProviderName") == null)
            {
                key.SetValue("ProviderName", StringChecker.cryptString("System.Data.SqlClient"), RegistryValueKind.String);
            }
            if (key.GetValue("Default") == null)
            {
                key.SetValue("Default", 0, RegistryValueKind.DWord);
            }
            return key;
        }

        /// <summary>
        /// Only the two string values are overwritten; the Default flag keeps its stored value.
        /// </summary>
        public static void SaveConnectionStringSettings(ConnectionStringSettings settings)
        {
            RegistryKey key = OpenConnectionStringSettingsKey(settings.Name);

            key.SetValue("ConnectionString", StringChecker.cryptString(settings.ConnectionString));
            key.SetValue("ProviderName", StringChecker.cryptString(settings.ProviderName));

            return;
        }

        public static ConnectionStringSettings LoadConnectionStringSettings(string connectionStringName)
        {
            ConnectionStringSettings settings = new ConnectionStringSettings();
            settings.Name = connectionStringName;

            RegistryKey key = OpenConnectionStringSettingsKey(connectionStringName);

            settings.ConnectionString = StringChecker.decryptString(key.GetValue("ConnectionString").ToString());
            settings.ProviderName = StringChecker.decryptString(key.GetValue("ProviderName").ToString());

            return settings;
        }

        /// <summary>
        /// Writes all three values of the profile named by profileName, creating its key if needed.
        /// </summary>
        private static void SaveServerConnection(ServerConnection serverConnection)
        {
            RegistryKey key = OpenConnectionStringSettingsKey(serverConnection.profileName);

            key.SetValue("ConnectionString", StringChecker.cryptString(serverConnection.connectionString), RegistryValueKind.String);
            key.SetValue("ProviderName", StringChecker.cryptString(serverConnection.providerName), RegistryValueKind.String);
            key.SetValue("Default", serverConnection.Default, RegistryValueKind.DWord);

            return;
        }

        private static ServerConnection LoadServerConnection(string connectionStringName)
        {
            ServerConnection serverConnection = new ServerConnection();
            serverConnection.profileName = connectionStringName;

            RegistryKey key = OpenConnectionStringSettingsKey(connectionStringName);

            serverConnection.connectionString = StringChecker.decryptString(key.GetValue("ConnectionString").ToString());
            serverConnection.providerName = StringChecker.decryptString(key.GetValue("ProviderName").ToString());
            // Any nonzero DWORD counts as default; a Default value stored as another kind makes
            // the int cast throw.
            serverConnection.Default = !((int)key.GetValue("Default") == 0);

            return serverConnection;
        }

        public ArmConfiguration readConfig()
        {
            ArmConfiguration result = new ArmConfiguration();

            // Opens or creates the base key; when it has no subkeys, loading "Default" creates
            // that profile with built-in values, so the loop below always finds at least one
            // profile.
            RegistryKey key = hive.CreateSubKey(strKeyName);
            
            // Нет ни одного подключения
            if (key.SubKeyCount == 0)
            {
                // Создаем дефолтное подключение
                LoadServerConnection("Default");
            }

            key = hive.OpenSubKey(strKeyName, true);
            string[] subKeyNames =  key.GetSubKeyNames();
            // Profiles are added in the order the registry returns subkey names.
            foreach (String subKeyName in subKeyNames)
            {
                ServerConnection serverConnection = LoadServerConnection(subKeyName);
                result.Servers.Add(serverConnection);
            }

            return result;
        }

        /// <summary>
        /// Profiles that are absent from cfg are not removed from the registry.
        /// </summary>
        public void writeConfig(ArmConfiguration cfg)
        {
            try
            {
                foreach (ServerConnection serverConnection in cfg.Servers)
                {
                    SaveServerConnection(serverConnection);
                }
            }
            catch (ApplicationException)
            {
                throw;
            }
        }
    }
}
