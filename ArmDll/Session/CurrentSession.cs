using ArmDll.DomainModel;

namespace ArmDll.Session
{
    /// <summary>
    /// Текущий сеанс работы: настройки программы, вошедший пользователь, профиль сервера БД
    /// </summary>
    public static class CurrentSession
    {
        private static ProgrammSettings _programmSettings = new ProgrammSettings();
        private static User _loggedUser;
        private static ServerConnection _srvConnection;

        public static ProgrammSettings programmSettings
        {
            get { return _programmSettings; }
            set { _programmSettings = value; }
        }

        public static User loggedUser
        {
            get { return _loggedUser; }
            set { _loggedUser = value; }
        }

        public static ServerConnection srvConnection
        {
            get { return _srvConnection; }
            set { _srvConnection = value; }
        }
    }
}
