// Stand-in for SQL Server (the product's database) on PostgreSQL: NHibernate's connection provider
// reads the program's SQL-Server-style connection string (Data Source, Initial Catalog, User ID,
// Password; ServerConnection.connectionString) and opens an Npgsql connection with it.
using System.Data.Common;
using NHibernate.Connection;

namespace ArmPostgres
{
    public class SqlServerStyleConnectionProvider : DriverConnectionProvider
    {
        protected override string ConnectionString
        {
            get { return ToNpgsql(base.ConnectionString); }
        }

        public static string ToNpgsql(string connectionString)
        {
            DbConnectionStringBuilder source = new DbConnectionStringBuilder { ConnectionString = connectionString };
            DbConnectionStringBuilder target = new DbConnectionStringBuilder();
            foreach (string key in source.Keys)
            {
                string value = source[key] as string;
                switch (key.ToLowerInvariant())
                {
                    case "data source":
                    case "server":
                        string[] hostAndPort = value.Split('\\')[0].Split(',');
                        target["Host"] = hostAndPort[0];
                        if (hostAndPort.Length > 1) target["Port"] = hostAndPort[1];
                        break;
                    case "initial catalog":
                    case "database":
                        target["Database"] = value;
                        break;
                    case "user id":
                        target["Username"] = value;
                        break;
                    case "password":
                        target["Password"] = value;
                        break;
                    case "port":
                        target["Port"] = value;
                        break;
                }
            }
            // Npgsql under mono throws when a TransactionScope rolls back: no enlistment
            target["Enlist"] = "false";
            return target.ConnectionString;
        }
    }
}
