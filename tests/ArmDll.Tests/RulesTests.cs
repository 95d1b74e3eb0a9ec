/*
 * Checks the rule classes through their observable results: rights and territory restrictions
 * parsed from semicolon lists, the user checker's exception messages, the card completeness
 * checker, edition ordering on a card, and value equality used by hash sets. Dialogs.Answer runs
 * an action and returns the messages shown during it. An empty result therefore means the checker
 * raised no dialog, while a thrown exception is a separate, harder failure.
 */
using System;
using System.Collections.Generic;
using ArmDll.DataHandlers;
using ArmDll.DomainModel;
using Xunit;

namespace ArmDll.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Builds users through parseSemicolonSeparatedList, the same parser AccessCheck uses, so
        /// the rights and territories are in the form the checks expect.
        /// </summary>
        private static User User(string rights, string territories)
        {
            return new User { login = "u", credentional = AccessCheck.parseSemicolonSeparatedList(rights), restrictedTerritories = AccessCheck.parseSemicolonSeparatedList(territories) };
        }

        [Fact]
        public void AccessCheckReadsRightCodesAndRestrictedTerritories()
        {
            // The admin holds the full set of right codes with restricted territory "Z"; the clerk
            // holds only cd and ca and is restricted on territories 2 and 3.
            User admin = User("cd;ca;dd;ed;ld;s;ud;va;l;rd;eds;", "Z");
            User clerk = User("cd;ca;", "2;3");

            // Parsing and then generating gives back the same text, trailing semicolon included.
            Assert.Equal("cd;ca;", AccessCheck.generateSemicolonSeparatedList(clerk.credentional));
            // The settings right is among the admin's codes but not among the clerk's two.
            Assert.True(AccessCheck.hasRight(admin, AccessCheck.settings()));
            Assert.False(AccessCheck.hasRight(clerk, AccessCheck.settings()));
            Assert.True(AccessCheck.hasRightViewObject(clerk, new Territory { id = 1 }));
            // Territory id 3 is in the clerk's restricted list, so viewing it is refused, while id
            // 1 is not listed and is allowed.
            Assert.False(AccessCheck.hasRightViewObject(clerk, new Territory { id = 3 }));
        }

        [Fact]
        public void UserCheckerRules()
        {
            UserChecker checker = new UserChecker();
            // A password of a single space counts as not given.
            Assert.Equal("Имя или пароль не указаны", Assert.Throws<Exception>(() => checker.checkUserLoginData("admin", " ")).Message);
            // Deleting the login that is currently in use is refused, and a different login passes
            // without throwing.
            Assert.Equal("Нельзя удалить текущего пользователя", Assert.Throws<Exception>(() => checker.checkDeletedUsers("admin", "admin")).Message);
            checker.checkDeletedUsers("clerk", "admin");
            // The same user with only "cd" is refused under login "u" but accepted under "admin",
            // so the second argument decides the outcome along with the rights.
            Assert.Throws<Exception>(() => checker.checkSettingsRight(User("cd;", ""), "u"));
            checker.checkSettingsRight(User("cd;", ""), "admin");
        }

        /// <summary>
        /// The smallest card the checker accepts. Dates are set to yesterday so the "not in the
        /// future" rule holds whenever the test runs.
        /// </summary>
        private static Card FilledCard()
        {
            Card card = new Card { name = "О бюджете", kind = new Kind { name = "Решение" } };
            card.adoption.number = "12";
            card.adoption.date = DateTime.Today.AddDays(-1);
            card.adoption.subject = new Subject { name = "Совет депутатов", kind = new Kind { name = "Представительный орган" } };
            card.editions.Add(new Edition(DateTime.Today.AddDays(-1)) { wordDocument = new byte[] { 1 } });
            return card;
        }

        [Fact]
        public void CardCheckerAcceptsAFilledCardAndNamesWhatIsMissing()
        {
            NPACardChecker checker = new NPACardChecker();
            Card card = FilledCard();
            bool result = false;
            // A valid card shows no dialog and returns true.
            Assert.Empty(Dialogs.Answer(() => result = checker.checkCardIsFilledRight(card)));
            Assert.True(result);

            // A name of only spaces counts as missing and gives exactly one message.
            card.name = "  ";
            Assert.Contains("Введите название документа", Assert.Single(Dialogs.Answer(() => result = checker.checkCardIsFilledRight(card))));
            Assert.False(result);

            card = FilledCard();
            // An edition dated tomorrow gives exactly one message about a future date.
            card.editions[0].date = DateTime.Now.AddDays(1);
            Assert.Contains("Дата редакции не может быть в будущем", Assert.Single(Dialogs.Answer(() => result = checker.checkCardIsFilledRight(card))));

            card = FilledCard();
            card.editions[0].wordDocument = new byte[0];
            // An empty body is not reported through a dialog; the checker throws instead.
            Assert.Equal("Документ пуст", Assert.Throws<Exception>(() => checker.checkCardIsFilledRight(card)).Message);
        }

        [Fact]
        public void CardKeepsEditionsOrderedAndRefusesASecondOnTheSameDate()
        {
            // addEdition keeps the newest edition first whatever the insert order: adding 2020,
            // 2022 and 2021 gives 2022, 2021, 2020. getEdition finds an edition by date and
            // returns null when there is none, and a second edition on an existing date throws.
            Card card = new Card();
            card.addEdition(new Edition(new DateTime(2020, 1, 1)));
            card.addEdition(new Edition(new DateTime(2022, 1, 1)));
            card.addEdition(new Edition(new DateTime(2021, 1, 1)));

            Assert.Equal(new[] { 2022, 2021, 2020 }, new List<Edition>(card.editions).ConvertAll(e => e.date.Year));
            Assert.Same(card.editions[1], card.getEdition(new DateTime(2021, 1, 1)));
            Assert.Null(card.getEdition(new DateTime(2019, 1, 1)));
            Assert.Equal("Редакция на этот день уже существует", Assert.Throws<Exception>(() => card.addEdition(new Edition(new DateTime(2021, 1, 1)))).Message);
        }

        [Fact]
        public void EqualObjectsAreFoundInAHashSet()
        {
            // Equality ignores some fields: id for StoredLink and Type, and dbName for
            // ServerConnection. HashSet.Contains succeeds only if Equals and GetHashCode both
            // agree on this.
            Assert.Contains(new StoredLink { id = 2, linkId = "a1", userId = 1 }, new HashSet<StoredLink> { new StoredLink { id = 1, linkId = "a1", userId = 1 } });
            Assert.Contains(new ServerConnection { serverAdress = "srv", login = "u", password = "p", dbName = "B" },
                new HashSet<ServerConnection> { new ServerConnection { serverAdress = "srv", login = "u", password = "p", dbName = "A" } });
            Assert.Contains(new State { stateNpa = "проект" }, new HashSet<State> { new State { stateNpa = "проект" } });
            Assert.Contains(new DomainModel.Type { name = "card" }, new HashSet<DomainModel.Type> { new DomainModel.Type { id = 1, name = "card" } });
            Assert.Contains(new ModelXmlPackage.v2.package.refDocID { registryId = "r1" }, new HashSet<ModelXmlPackage.v2.package.refDocID> { new ModelXmlPackage.v2.package.refDocID { registryId = "r1" } });
        }
    }
}
