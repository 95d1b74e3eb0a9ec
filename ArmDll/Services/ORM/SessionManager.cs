/*
 * Keeps one process-wide NHibernate session factory for the current server profile and hands out
 * sessions from it. reInitSessionManager has to run after a profile is chosen; until it succeeds,
 * getSession returns null.
 */
using System;
using NHibernate;
using NHibernate.Cfg;
using ArmDll.DomainModel;
using ArmDll.Helpers;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.Common;
using System.IO;
using System.Text;


namespace ArmDll.Services.ORM
{
    public static class SessionManager
    {
        static private NHibernate.ISessionFactory _sessionFactory = null;
        
        /// <summary>
        /// Вызывает закрытие текущего соединения и устанавливает новое
        /// метод написан вместо свойства, чтобы не происходило пересоздания ннастроек каждый раз
        /// </summary>
        static public void reInitSessionManager()
        {
            if (Session.CurrentSession.srvConnection == null)
                return;

            // The old factory is closed before the new one is built, so a failed build leaves the
            // manager with no factory rather than the previous one.
            CloseSessionFactory();
            Configuration cfg = new Configuration();

            // Properties Source connection can be added in NHibernate.config file

            string pathToReadonlyConfig = PathFinder.getPathToReadonlyConfig("NHibernate.Config");
            cfg.Configure(pathToReadonlyConfig);
            // Mappings come from the ArmDll assembly, and the connection string set next overrides
            // any given in the config file.
            cfg.AddAssembly("ArmDll");

            cfg.SetProperty("connection.connection_string", Session.CurrentSession.srvConnection.connectionString);
            try
            {
                _sessionFactory = cfg.BuildSessionFactory();
            }
            catch (DbException dbEx)
            {
                // The connection string is shown in the error with its Password key removed. Only
                // DbException is wrapped; other failures propagate unchanged.
                DbConnectionStringBuilder shownConnection = new DbConnectionStringBuilder();
                shownConnection.ConnectionString = Session.CurrentSession.srvConnection.connectionString;
                shownConnection.Remove("Password");

                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Не удалось соединиться с СУБД по строке: {0}\n", shownConnection.ConnectionString);
                sb.AppendFormat("Файл конфига считан отсюда: {0}\n", new FileInfo(pathToReadonlyConfig).FullName);
                sb.AppendFormat("Ошибка была такая: {0}\n", dbEx.Message);

                throw new ApplicationException(sb.ToString(), dbEx);
            }
        }

        static public ISession getSession()
        {            
            if (_sessionFactory == null)
            {
                Trace.WriteLine("SessionManager.getSession returns null, because _sessionFactory == null");
                return null;
            }   

            // Each call opens a new session, which the caller owns and must dispose.
            return _sessionFactory.OpenSession();
        }

        static public void CloseSessionFactory()
        {
            if (_sessionFactory != null)
            {
                _sessionFactory.Close();
                _sessionFactory = null;
            }
        }
    }
}
