/*
 * Prepares the shared test database once, when the class is first touched, and offers helpers that
 * save a territory and a card. The static constructor copies the PostgreSQL NHibernate
 * configuration beside the assembly, saves one Default server profile, loads it into the session,
 * reinitialises the session manager and signs in the admin user, in that order. Territory calls
 * Use first, so this setup has run before anything is saved.
 */
using System;
using System.IO;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;

namespace ArmDll.Tests
{
    /// <summary>
    /// The PostgreSQL stand-in that run-tests.sh starts (stubs/postgres/start.sh): its NHibernate.Config
    /// beside ArmDll.dll, the Default server profile pointed at it, admin signed in.
    /// </summary>
    static class Database
    {
        /// <summary>
        /// ARM_PG_PORT wins when set; otherwise the fixed fallback is used. ScriptTests builds its
        /// own connection string from this value too.
        /// </summary>
        public static readonly string Port = Environment.GetEnvironmentVariable("ARM_PG_PORT") ?? "54329";

        static Database()
        {
            // CodeBase is a URI, so it is turned into a local path before the directory of the
            // assembly holding SessionManager is taken.
            string dir = Path.GetDirectoryName(new Uri(typeof(SessionManager).Assembly.CodeBase).LocalPath);
            // The third argument lets the copy overwrite a configuration already there, and the
            // copy comes before the session manager is reinitialised below.
            File.Copy(Path.Combine(dir, "postgres", "NHibernate.Config"), Path.Combine(dir, "NHibernate.Config"), true);
            ServerListController.saveServerConnection(new[] { new ServerConnection { profileName = "Default", Default = true,
                serverAdress = "127.0.0.1," + Port, dbName = "ArmMunicipal", login = "armUser", password = "armUser" } });
            // The profile saved above is read back into the current session before the
            // reinitialisation, so the new connection is the one in use.
            Session.CurrentSession.srvConnection = ServerListController.getServerConnection();
            SessionManager.reInitSessionManager();
            Session.CurrentSession.loggedUser = new UserController().getUserByLoginAndPassword("admin", "admin");
        }

        /// <summary>
        /// The body is empty. A call still runs the static constructor first, and that is all a
        /// caller gets from it.
        /// </summary>
        public static void Use()
        {
        }

        public static Territory Territory(string code)
        {
            Use();
            // Nothing here checks that the code is unique; MainFormTests saves two territories
            // with the same code.
            Territory territory = new Territory { code = code, name = "Территория " + code };
            new TerritoryORMManager().saveTerritory(territory);
            return territory;
        }

        /// <summary>
        /// A card of kind 6 (Постановление) adopted by a new subject of the territory, with one edition
        /// </summary>
        public static Card Card(Territory territory, string name, DateTime adopted)
        {
            // Each call saves a new subject, so two cards of one territory get two subjects with
            // the same name. Kinds are found by name and type.
            Subject subject = new Subject { name = "Глава " + territory.code, territory = territory, kind = new KindORMManager().findKind("Глава муниципального образования", "cardSubject") };
            new SubjectORMManager().save(subject);
            Card card = new Card { name = name, createTime = adopted, kind = new KindORMManager().findKind("Постановление", "card") };
            // The number depends only on the name length. A 9-character name gives N-9, so names
            // of equal length share a number.
            card.adoption.number = "N-" + name.Length;
            card.adoption.date = adopted;
            card.adoption.subject = subject;
            card.state.stateNpa = "действующий";
            // The edition holds the UTF-8 bytes of a prefix plus the name, which ExchangeTests
            // decodes again after a round trip.
            card.editions.Add(new Edition(adopted) { card = card, fileExt = ".doc", wordDocument = System.Text.Encoding.UTF8.GetBytes("Текст: " + name) });
            new CardORMManager().save(card);
            return card;
        }
    }
}
