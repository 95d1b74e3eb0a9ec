/*
 * Manages the list of server connection profiles by reading and rewriting the whole configuration
 * through a configuration manager that is created lazily and, in the shown code, is always a
 * ConfigurationRegistryManager. Profile names are returned for display with a default profile
 * first, and changing the default rewrites the Default flag on every profile before saving them
 * all back. getServerConnection picks the profile that connections use, and
 * getConnectionStringSettings and other callers build on that choice. Every call reads the
 * configuration afresh, so nothing but the manager is kept between calls.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using ArmDll.Services.RegistryManagers;
using ArmDll.ModelXmlPackage;
using ArmDll.Helpers;
using System.Configuration;
using ArmDll.DomainModel;

namespace ArmDll.Controllers
{
    public class ServerListController
    {
        /// <summary>
        /// Shared by every instance and static method of this class; set on the first read of
        /// ArmConfigurationManager and reused after that.
        /// </summary>
        static ArmDll.DomainModel.IArmConfigurationManager _cfgMng = null;
        static ArmDll.DomainModel.IArmConfigurationManager ArmConfigurationManager
        {
            get
            {
                if (_cfgMng == null)
                {
                    CreateConfigurationManager();
                }
                return _cfgMng;
            }
        }

        static void CreateConfigurationManager()
        {
            _cfgMng = new ConfigurationRegistryManager();
        }

        /// <summary>
        /// The name match is exact and case-sensitive; if no profile matches, every profile is
        /// saved with Default false.
        /// </summary>
        public void changeDefaultServer(string newDefServer)
        {
            List<ServerConnection> serverConnections = getServerConnections();
            foreach (ServerConnection servConn in serverConnections)
            {
                if (servConn.profileName == newDefServer)
                {
                    servConn.Default = true;
                }
                else
                {
                    servConn.Default = false;
                }
            }
            // The full list goes back to the store, so every profile is rewritten and not just the
            // two whose flags changed.
            saveServerConnection(serverConnections);
            return;
        }

        /// <summary>
        /// Each default profile is inserted at index 0, so if several are flagged, the last one
        /// read ends up first.
        /// </summary>
        public List<string> getServerList()
        {
            List<ServerConnection> servers = getServerConnections();
            
            List<string> res = new List<string>();
            foreach (ServerConnection currServer in servers)
            {
                if (currServer.Default)
                {
                    res.Insert(0, currServer.profileName);
                }
                else
                    res.Add(currServer.profileName);
            }
            return res;
        }
        
        public static List<ServerConnection> getServerConnections()
        {
            ArmConfiguration config = ArmConfigurationManager.readConfig();
            return config.Servers;
        }
        
        /// <summary>
        /// The given list replaces the configuration's server list before writing; with the
        /// registry manager, a profile left out of the list keeps its stored key because only the
        /// listed profiles are written.
        /// </summary>
        public static void saveServerConnection(IList<ServerConnection> servConnectios)
        {
            ArmConfiguration config = ArmConfigurationManager.readConfig();
            config.Servers.Clear();
            config.Servers.AddRange(servConnectios);
            ArmConfigurationManager.writeConfig(config);


            return;
        }
        /// <summary>
        /// The first profile flagged Default wins; otherwise the name "Default" is matched
        /// case-insensitively, so a profile named "default" also qualifies.
        /// </summary>
        public static ServerConnection getServerConnection()
        {
            ArmConfiguration config = ArmConfigurationManager.readConfig();

            foreach (ServerConnection servConn in config.Servers)
            {
                if (servConn.Default)
                {
                    return servConn;
                }
            }

            // Если ни одно не помечено как дефолтовое то используем с именем Default
            foreach (ServerConnection servConn in config.Servers)
            {
                if (String.Compare
                    (servConn.profileName,"Default",true) == 0)
                {
                    // The flag is set only on the returned object and is not saved here.
                    servConn.Default = true;
                    return servConn;
                }
            }

            // This is reached only when no profile is flagged and none is named Default.
            throw new Exception(
                "Требуется создать хотя бы один профиль подключения к серверу");
        }
        /// <summary>
        /// Copies the chosen profile into ConnectionStringSettings, with the profile name as the
        /// settings Name.
        /// </summary>
        public static ConnectionStringSettings getConnectionStringSettings()
        {
            ServerConnection servConn = getServerConnection();
            return new ConnectionStringSettings {
                ConnectionString = servConn.connectionString,
                ProviderName = servConn.providerName,
                Name = servConn.profileName };
        }

    }
}
