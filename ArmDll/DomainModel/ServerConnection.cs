/*
 * Holds one database server profile that is stored as XML attributes and turned into a connection
 * string on demand. The connectionString property is a two-way view over serverAdress, dbName,
 * login and password: reading it composes them, and writing it parses a string back into them.
 * Equality and hashing use the same three fields, so profiles can be matched by login, password
 * and server.
 */
using System;
using System.Xml.Serialization;
using System.Data.Common;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.Cache;
using ArmDll.Services;
using ArmDll.Forms;

namespace ArmDll.DomainModel
{
    /// <summary>
    /// Параметры соединения с сервером БД
    /// </summary>
    public class ServerConnection
    {
        #region Variables
        /// <summary>
        /// Название соединения
        /// </summary>
        [XmlAttribute]
        public string profileName = "Без имени";

        /// <summary>
        /// This is serialized with the profile, but connectionString does not read it; only the
        /// four fields below go into the composed string.
        /// </summary>
        [XmlAttribute]
        public string providerName = "System.Data.SqlClient";

        /// <summary>
        /// Адрес сервера (источник данных)
        /// </summary>
        [XmlAttribute]
        public string serverAdress;

        /// <summary>
        /// Имя базы данных
        /// </summary>
        [XmlAttribute]
        public string dbName;

        /// <summary>
        /// Логин доступа к БД
        /// </summary>
        [XmlAttribute]
        public string login;

        /// <summary>
        /// Пароль доступа к БД
        /// </summary>
        [XmlAttribute]
        public string password;

        /// <summary>
        /// По умолчанию
        /// </summary>
        [XmlAttribute]
        public bool Default = false;

        #endregion

        #region Properties
        /// <summary>
        /// Строка соединения
        /// </summary>
        public string connectionString
        {
            get
            {
                // The builder quotes values that contain separators such as ';' or '=', so a
                // password like a;b survives the round trip through the setter.
                DbConnectionStringBuilder cs = new DbConnectionStringBuilder();

                cs.Add("Data Source", serverAdress);

                cs.Add("Initial Catalog", dbName);

                cs.Add("User ID", login);

                cs.Add("Password", password);

                return cs.ConnectionString;
            }
            set
            {
                DbConnectionStringBuilder cs = new DbConnectionStringBuilder();

                // Parsing fills the builder's keys, and the four lookups below copy them into the
                // fields; `as String` yields null for a non-string value.
                cs.ConnectionString = value;

                serverAdress = cs["Data Source"] as String;

                dbName = cs["Initial Catalog"] as String;

                login = cs["User ID"] as String;

                password = cs["Password"] as String;
            }
        }

        #endregion

        #region Собственные реализации

        public override bool Equals(object obj)
        {
            if (obj is ServerConnection)
            {
                ServerConnection srvConnection = (ServerConnection)obj;

                // dbName, profileName, providerName and Default take no part, so two profiles with
                // the same server and account but different databases compare equal.
                if (srvConnection.login == login &&
                    srvConnection.password == password &&
                    srvConnection.serverAdress == serverAdress
                    )
                    return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is built from the same three fields as Equals, so equal profiles get equal
            // hashes; for example, login u, password p and server s hash the string u;p;s.
            return (login + ";" + password + ";" + serverAdress).GetHashCode();
        }

        #endregion
    }
}
