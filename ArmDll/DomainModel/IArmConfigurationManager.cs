using System.Collections.Generic;

namespace ArmDll.DomainModel
{
    /// <summary>
    /// Хранилище профилей подключения к серверу БД
    /// </summary>
    public interface IArmConfigurationManager
    {
        ArmConfiguration readConfig();
        void writeConfig(ArmConfiguration cfg);
    }

    /// <summary>
    /// Server profiles are held in a list created once; Servers has no setter, so callers change
    /// the list in place.
    /// </summary>
    public class ArmConfiguration
    {
        private List<ServerConnection> _servers = new List<ServerConnection>();

        public List<ServerConnection> Servers
        {
            get { return _servers; }
        }
    }
}
