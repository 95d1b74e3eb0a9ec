/*
 * Runs SQL script files over one ADO.NET connection. The connection is built from a configuration
 * entry and opened in the constructor, and Dispose closes it. Both script methods get their SQL
 * text from the injected IDbScriptReader, so they need the connection to stay open between
 * construction and disposal. findPathToDocument is a static helper that builds a path in the
 * folder of the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Configuration;
using System.Data.Common;

namespace ArmDb
{    
    //клаасс для работы с БД через ADO.NET библиотеки
    public class ArmDatabaseManager : IDisposable
    {
        /// <summary>
        /// Opened once in the constructor and shared by every command; Dispose closes it.
        /// </summary>
        private DbConnection _DbConnection;
        private IDbScriptReader _DbCommandReader;

        public IDbScriptReader DbCommandReader
        {
            get { return _DbCommandReader; }
        }

        public DbConnection DbConnection
        {
            get { return _DbConnection; }
        }

        public ArmDatabaseManager(ConnectionStringSettings css, IDbScriptReader reader)
        {
            // The connection is opened right away, so a bad connection string or an unreachable
            // server makes construction throw, not the first command.
            _DbConnection = GetConnection(css.ConnectionString, css.ProviderName);

            _DbConnection.Open();

            _DbCommandReader = reader;
        }


        /// <summary>
        /// злобная заглушка, реализующая получение провайдера
        /// </summary>
        /// <param name="connStr"></param>
        /// <param name="providerName"></param>
        /// <returns></returns>
        private DbConnection GetConnection(string connStr, string providerName)
        {
            if (providerName == null)
            {
                throw new ArgumentException("Не задан провайдер", "providerName");
            }

            // The factory is looked up by the provider's invariant name, and DbProviderFactories
            // throws for an unregistered name. The connection returned is not opened here.
            DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = connStr;
            return conn;
        }


        /// <summary>
        /// Выполнить скрипт, считанный из файла
        /// </summary>
        /// <param name="filePath">Путь к файлу-скрипту</param>
        /// <returns>Количество записей, затронутых запросом</returns>
        public int runDbCommandFromFile(string filePath)
        {
            using (DbCommand command = _DbConnection.CreateCommand())
            {
                command.CommandText = _DbCommandReader.readFromFile(filePath);

                // ExecuteNonQuery returns the number of rows the script affected; ADO.NET reports
                // -1 for statements that are not inserts, updates or deletes.
                int res = command.ExecuteNonQuery();

                return res;
            }
        }


        /// <summary>
        /// выполняет запрос из файла в БД
        /// </summary>
        /// <param name="sqlFileName">файл с sql-запросом</param>
        /// <returns></returns>
        public string run_getResultsFromSql(string sqlFileName)
        {
            // Fails early with the current state in the message, e.g. "Closed", instead of letting
            // ExecuteReader fail.
            if (_DbConnection.State != ConnectionState.Open)
            {
                StringBuilder strBld = new StringBuilder();

                strBld.AppendFormat("Состояние соединения = {0}", _DbConnection.State);

                throw new ApplicationException(strBld.ToString());
            }

            using (DbCommand command = _DbConnection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = _DbCommandReader.readFromFile(sqlFileName);

                // SingleRow lets the provider stop after the first row. The loop keeps only the
                // last value read from column 0, formatted as a string, and a query with no rows
                // leaves id as the empty string.
                using (DbDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow))
                {
                    string id = "";

                    while (reader.Read())
                    {
                        id = string.Format("{0}", reader[0]);
                    }

                    reader.Close();

                    return id;
                }
            }
        }


        /// <summary>
        /// кошер-метод
        /// </summary>
        /// <param name="fileName">путь к файлу</param>
        /// <returns></returns>
        public static string findPathToDocument(string fileName)
        {
            // CodeBase is a file URI, and after GetDirectoryName it looks like file:\C:\app. The
            // prefix is stripped below to leave C:\app before the file name is added.
            string codebase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);

            if (codebase.StartsWith("file:\\", StringComparison.InvariantCultureIgnoreCase))
                codebase = codebase.Remove(0, "file:\\".Length);

            return Path.Combine(codebase, fileName);
        }

        #region IDisposable Members

        public void Dispose()
        {
            _DbConnection.Close();
        }

        #endregion
    }
}
