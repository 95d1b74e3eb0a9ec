/*
 * Exercises the controllers and ORM managers behind the administration data directly, without
 * forms: territories, users, kinds and subjects, publication sources, stored links, reports and
 * the server clock. Each test builds its data with the Database helper or a controller and then
 * reads it back through an ORM manager. For the log table, it runs an HQL query on the session
 * from SessionManager. Refusals are checked by catching the plain Exception that is thrown and
 * matching fragments of its message or of its inner exception's message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using Xunit;

namespace ArmDll.Tests
{
    public class AdminDataTests
    {
        /// <summary>
        /// Takes one territory through create, rename and delete, then shows that a second
        /// territory holding a card cannot be removed, and finally checks that the log recorded the
        /// first territory's three actions in that order.
        /// </summary>
        [Fact]
        public void TerritoriesAreAddedEditedRemovedButNotWhileTheyHaveCards()
        {
            Database.Use();
            TerritoryController controller = new TerritoryController();
            TerritoryORMManager manager = new TerritoryORMManager();
            Territory territory = new Territory { code = "te.001", name = "Новая" };
            controller.saveTerritory(territory);
            territory.name = "Переименованная";
            controller.updateTerritory(territory);
            // The rename is checked by code through the instance lookup and by name through the
            // static findCodeByName, so both query paths must see the updated row.
            Assert.Equal("Переименованная", manager.findTerritory("te.001").name);
            Assert.Equal("te.001", TerritoryORMManager.findCodeByName("Переименованная"));
            controller.removeTerritory(manager.findTerritory("te.001"));
            // Once removed, the territory is looked up as null rather than the lookup throwing.
            Assert.Null(manager.findTerritory("te.001"));

            // A separate code keeps the card created next the only card of this territory, so the
            // count in the refusal is exactly 1.
            Territory busy = Database.Territory("te.002");
            Database.Card(busy, "О занятой территории", new DateTime(2024, 4, 4));
            // Removing a territory that has cards throws: the message carries the card count and
            // the inner exception names the card.
            Exception refused = Assert.Throws<Exception>(() => controller.removeTerritory(busy));
            Assert.Contains("числятся 1 НПА", refused.Message);
            Assert.Contains("О занятой территории", refused.InnerException.Message);
            // Log rows are matched by target type and by the territory code kept in description;
            // ordering by id gives the order in which the actions were written.
            var actions = SessionManager.getSession().CreateQuery("select log.action from Log as log where log.targetType = 'territory' and log.description = 'te.001' order by log.id").List<string>();
            Assert.Equal(new[] { "create", "edit", "delete" }, actions);
        }

        /// <summary>
        /// Checks the user controller end to end: a duplicate login is refused, sign-in needs the
        /// right password, lists survive an update, the current user cannot delete itself, and a
        /// deleted user can still be found through the log.
        /// </summary>
        [Fact]
        public void UsersAreCheckedSavedEditedDeletedAndLogged()
        {
            Database.Use();
            UserController controller = new UserController();
            User clerk = new User { login = "clerk", password = "pw", fio = "Сидоров", dolznost = "специалист", credentional = new List<string> { "cd", "ca" },
                restrictedClassificators = new List<string>(), restrictedTerritories = new List<string> { "1" } };
            controller.saveUser(clerk);
            // The duplicate carries only a login and a password, and the refusal message is
            // matched exactly.
            Assert.Equal("Такой логин уже существует", Assert.Throws<Exception>(() => controller.saveUser(new User { login = "clerk", password = "x" })).Message);

            // A wrong password ends in an exception, not in a null user.
            Assert.Equal("Логин или пароль введены неверно", Assert.Throws<Exception>(() => controller.getUserByLoginAndPassword("clerk", "wrong")).Message);
            User signedIn = controller.getUserByLoginAndPassword("clerk", "pw");
            // The restricted territories come back as the same one-element list that was saved.
            Assert.Equal(new[] { "1" }, signedIn.restrictedTerritories);
            // A third right is added before updating, so the assert below shows the rights list
            // was rewritten by updateUser.
            signedIn.credentional = new List<string> { "cd", "ca", "s" };
            controller.updateUser(signedIn);
            Assert.Contains("s", controller.getUser("clerk").credentional);

            // Deletion is refused for the logged-in user held by Session.CurrentSession; signing
            // in through getUserByLoginAndPassword does not make the clerk current, since deleting
            // it next succeeds.
            Assert.Equal("Нельзя удалить текущего пользователя", Assert.Throws<Exception>(() => controller.deleteUser(Session.CurrentSession.loggedUser)).Message);
            controller.deleteUser(signedIn);
            // getAllUsers returns a non-generic list, hence Cast<User>().
            Assert.DoesNotContain(controller.getAllUsers().Cast<User>(), u => u.login == "clerk");

            LogORMManager logs = new LogORMManager();
            // The deleted user is still found through the log, matched by both login and id.
            Assert.Contains(logs.getDeletedUsers(), u => u.login == "clerk" && u.id == signedIn.id);
            int admin = Session.CurrentSession.loggedUser.id;
            // The updateUser call above, made under the admin's session, is the single user edit
            // logged for the admin today.
            Assert.Single(logs.getUserLogs(DateTime.Today, DateTime.Today, "user", "edit", admin));
            // "<-не известно->" is what getLastUserActivity returns for a user with no logged
            // activity; every action here was logged under the admin, so only the clerk gets it.
            Assert.NotEqual("<-не известно->", logs.getLastUserActivity(admin));
            Assert.Equal("<-не известно->", logs.getLastUserActivity(signedIn.id));
        }

        /// <summary>
        /// Checks the reference data: the four publication kinds in a fixed order, adding a card
        /// kind, and the refusals for a subject or a publication source still used by cards, each
        /// refusal with its count.
        /// </summary>
        [Fact]
        public void KindsSubjectsAndSourcesInUseAreReported()
        {
            Territory territory = Database.Territory("ks.001");
            KindORMManager kinds = new KindORMManager();
            Assert.Equal(new[] { "Газета", "Официальный сайт", "Информационный бюллетень", "Информационный стенд" }, kinds.getPublicationKindSubject().Select(k => k.name));
            // Kinds are looked up by name and type name together: "Газета" exists as a
            // publicationSubject kind, used below, but not as a card kind.
            Assert.Null(kinds.findKind("Газета", "card"));
            kinds.saveKind(new Kind { name = "Положение", type = new TypeORMManager().findType("card") });
            Assert.Contains(kinds.getKindsByType("card"), k => k.name == "Положение");
            // The static findKindId takes only a name and must agree with the lookup by name and
            // type.
            Assert.Equal(kinds.findKind("Положение", "card").id, KindORMManager.findKindId("Положение"));

            Card card = Database.Card(territory, "Об источниках", new DateTime(2024, 6, 6));
            SubjectORMManager subjects = new SubjectORMManager();
            // The subject of the card's adoption is the only subject found for the territory code.
            Assert.Equal(card.adoption.subject.name, Assert.Single(subjects.findCardSubjects("ks.001")).name);
            // CheckSubject throws for a subject in use and reports how many cards use it.
            Assert.Contains("используется в 1 НПА", Assert.Throws<Exception>(() => subjects.CheckSubject(card.adoption.subject)).Message);

            Subject source = new Subject { name = "Вестник ks", territory = territory, kind = kinds.findKind("Газета", "publicationSubject") };
            subjects.save(source);
            // A new source with no publications passes CheckSource without an exception.
            new PublicationORMManager().CheckSource(source);
            card.publications.Add(new Publication { card = card, source = source, number = "1", date = new DateTime(2024, 6, 7) });
            new CardORMManager().update(card);
            Card second = Database.Card(territory, "О втором источнике", new DateTime(2024, 6, 8));
            // The second card gets two publications in the same source, so the source is used by
            // two documents, once by the first and twice by the second.
            for (int i = 0; i < 2; i++) second.publications.Add(new Publication { card = second, source = source, number = "2" + i, date = new DateTime(2024, 6, 9) });
            new CardORMManager().update(second);
            // Now that publications refer to the source, CheckSource throws.
            Exception inUse = Assert.Throws<Exception>(() => new PublicationORMManager().CheckSource(source));
            // each document once, with the number of its publications
            Assert.Contains("N-13 - 1раз(а)", inUse.InnerException.Message);
            Assert.Contains("N-18 - 2раз(а)", inUse.InnerException.Message);
            // findPublicationSource resolves the source by its name, kind name and territory code
            // back to the saved row.
            Assert.Equal(source.id, subjects.findPublicationSource("Вестник ks", "Газета", "ks.001").id);
        }

        /// <summary>
        /// Round-trips a stored link for the current user: save it, find it by text, by record id
        /// and by user, read its GUID string, list it, change its text and delete it.
        /// </summary>
        [Fact]
        public void StoredLinksAreSavedFoundChangedDeleted()
        {
            Database.Use();
            StoredLinksORMManager manager = new StoredLinksORMManager();
            int user = Session.CurrentSession.loggedUser.id;
            manager.saveStoredLink(new StoredLink { linkId = "7e2c1a4b-0000-4000-8000-000000000001", linkText = "Закон о местном самоуправлении", text = "131-ФЗ", userId = user });

            StoredLink link = manager.getStoredLinkByTextByUserId("131-ФЗ", user);
            // Given the record id and the user id as a string, findStoredLinkByLinkId returns the
            // link's linkText, not the record.
            Assert.Equal("Закон о местном самоуправлении", manager.findStoredLinkByLinkId(link.id, user.ToString()));
            // Given the record id, getGuidLinkByLinkId returns the linkId string that was saved.
            Assert.Equal("7e2c1a4b-0000-4000-8000-000000000001", manager.getGuidLinkByLinkId(link.id));
            Assert.Contains(manager.getStoredLinks(user.ToString()), l => l.id == link.id);
            manager.updateStoredLinkById(link.id, "ФЗ-131");
            // updateStoredLinkById changes the text but keeps the id; getStoredLinkByText finds
            // the link without a user id.
            Assert.Equal(link.id, manager.getStoredLinkByText("ФЗ-131").id);
            manager.delStoredLinkById(link.id);
            // Looking up a text that no longer exists gives null.
            Assert.Null(manager.getStoredLinkByText("ФЗ-131"));
        }

        /// <summary>
        /// Checks the report search: a match by id string and sender name within a period, no match
        /// for another sender, and none for a recipient outside the period.
        /// </summary>
        [Fact]
        public void ReportsAreFoundByNumberSenderAndPeriod()
        {
            Database.Use();
            ReportORMManager manager = new ReportORMManager();
            Report report = new Report { senderName = "Иванов Иван", recipientName = "Петров Петр", date = new DateTime(2024, 7, 7) };
            manager.save(report);

            // findReports takes the id as a string, sender and recipient fragments and a date
            // range, and returns ids; part of the stored sender name is enough to match.
            Assert.Equal(new[] { report.id }, manager.findReports(report.id.ToString(), "Иванов", "", new DateTime(2024, 7, 1), new DateTime(2024, 7, 31)));
            Assert.Empty(manager.findReports("", "Сидоров", "", new DateTime(2024, 7, 1), new DateTime(2024, 7, 31)));
            // The recipient matches, but the August range excludes the July date, so nothing is
            // found.
            Assert.Empty(manager.findReports("", "", "Петров", new DateTime(2024, 8, 1), new DateTime(2024, 8, 31)));
            manager.delete(report.id);
            // After delete, the search that matched before comes back empty.
            Assert.Empty(manager.findReports("", "Иванов", "", new DateTime(2024, 7, 1), new DateTime(2024, 7, 31)));
        }

        [Fact]
        public void ServerTimeComesFromTheDatabase()
        {
            Database.Use();
            // The database's time is compared with the local clock with five minutes of tolerance
            // either way, so the test passes only while the two clocks agree that closely.
            Assert.InRange(Helpers.GetCurentDateTime.GetServerDateTime(), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
        }
    }
}
