/*
 * Extension methods that parse a configured connection string with DbConnectionStringBuilder and
 * return one part of it: server, database, user or password. A parse failure, an absent key or a
 * null settings object gives null instead of an exception.
 */
using System.Configuration;
using System.Data.Common;

namespace ArmDll.Services.DB
{
    public static class ConnectionStringSettingsExtensionMethods
    {
        public static string GetServerInstance(this ConnectionStringSettings connection)
        {
            try
            {
                // Keys are matched case-insensitively, but the base builder knows no aliases, so a
                // string that names the server with "Server" instead of "Data Source" returns
                // null.
                return new DbConnectionStringBuilder() { ConnectionString = connection.ConnectionString }["Data Source"] as string;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public static string GetDatabaseName(this ConnectionStringSettings connection)
        {
            try
            {
                // Same lookup for "Initial catalog"; a string that uses "Database" instead gives
                // null.
                return new DbConnectionStringBuilder() { ConnectionString = connection.ConnectionString }["Initial catalog"] as string;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public static string GetUserName(this ConnectionStringSettings connection)
        {
            try
            {
                return new DbConnectionStringBuilder() { ConnectionString = connection.ConnectionString }["User ID"] as string;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public static string GetPasswordText(this ConnectionStringSettings connection)
        {
            try
            {
                return new DbConnectionStringBuilder() { ConnectionString = connection.ConnectionString }["Password"] as string;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
