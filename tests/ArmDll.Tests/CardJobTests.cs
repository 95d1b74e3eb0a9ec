/*
 * Tests card search, the trash cycle and the setting of card state through CardORMManager and
 * CardController, on cards made by the Database helper. Find wraps the long FindCardParameters
 * constructor, so a test sets only the territory, name, kind, adoption dates, edition text and
 * sent flag, and passes null or default for the rest. LogsOf reads a card's log entries in id
 * order with HQL, so the trash test can check the order of its actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using ArmDll.UI;
using Xunit;

namespace ArmDll.Tests
{
    public class CardJobTests
    {
        /// <summary>
        /// Arguments go in the constructor's positional order; the searches treat each argument
        /// left null or default(DateTime) as no filter, as the asserts show.
        /// </summary>
        private static FindCardParameters Find(string territory, string name = null, string kind = null, DateTime adoptedFrom = default(DateTime),
            DateTime adoptedTo = default(DateTime), string edition = null, string wasSend = null)
        {
            return new FindCardParameters(territory, name, null, kind, null, null, null, null, default(DateTime), default(DateTime),
                adoptedFrom, adoptedTo, null, null, wasSend, null, null, null, null, edition);
        }

        [Fact]
        public void SearchByCriteriaAndByDates()
        {
            Territory territory = Database.Territory("fd.001");
            Card budget = Database.Card(territory, "О бюджете на 2024 год", new DateTime(2024, 1, 10));
            Card roads = Database.Card(territory, "О ремонте дорог", new DateTime(2024, 5, 10));
            CardORMManager manager = new CardORMManager();

            // Without filters the later-adopted card, roads (May), comes before budget (January).
            Assert.Equal(new[] { roads.id, budget.id }, manager.findCards(Find(territory.name)).Cast<long>());
            // The name matches by fragment and the kind must match the card's kind, so "Решение"
            // finds nothing on the next line.
            Assert.Equal(new[] { budget.id }, manager.findCards(Find(territory.name, name: "бюджете", kind: "Постановление")).Cast<long>());
            Assert.Empty(manager.findCards(Find(territory.name, name: "бюджете", kind: "Решение")));
            // An adoption range from March to December keeps only the May card.
            Assert.Equal(new[] { roads.id }, manager.findCards(Find(territory.name, adoptedFrom: new DateTime(2024, 3, 1), adoptedTo: new DateTime(2024, 12, 31))).Cast<long>());
            // An edition filter with part of the title finds only the roads card.
            Assert.Equal(new[] { roads.id }, manager.findCards(Find(territory.name, edition: "ремонте")).Cast<long>());
            // Neither card has been sent, so a wasSend filter of "1" finds none.
            Assert.Empty(manager.findCards(Find(territory.name, wasSend: "1")));

            // findCardsByDate takes two date ranges, then territory name, number, name and kind;
            // with the first range ending in early February and kind "Постановление", only the
            // budget card is returned.
            IList byDate = CardORMManager.findCardsByDate(new DateTime(2024, 1, 1), new DateTime(2024, 2, 1), new DateTime(2024, 1, 1), new DateTime(2024, 12, 31),
                territory.name, "", "", "Постановление");
            Assert.Equal(new[] { budget.id }, byDate.Cast<long>());
            // Narrowing by the roads card's adoption number and full name, with an empty kind,
            // finds only that card.
            Assert.Equal(new[] { roads.id }, CardORMManager.findCardsByDate(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), new DateTime(2024, 1, 1),
                new DateTime(2024, 12, 31), territory.name, roads.adoption.number, "О ремонте дорог", "").Cast<long>());
        }

        private static List<Log> LogsOf(long cardId)
        {
            // Ordering by log id returns the actions in the order they were written.
            return SessionManager.getSession().CreateQuery("select log from Log as log where log.targetType = 'card' and log.targetId = " + cardId + " order by log.id").List<Log>().ToList();
        }

        /// <summary>
        /// A first delete moves the card to trash, restore brings it back, and deleting a card
        /// already in trash removes it for good; the log must show the four steps in that order,
        /// the last one naming the card.
        /// </summary>
        [Fact]
        public void TrashThenRestoreThenDeleteForGood()
        {
            Territory territory = Database.Territory("tr.001");
            Card card = Database.Card(territory, "О мусоре", new DateTime(2024, 2, 2));
            CardController controller = new CardController();
            CardORMManager manager = new CardORMManager();

            controller.delete(new List<long> { card.id });
            Assert.Contains(card.id, manager.getDeletedNpa());
            // A card in trash drops out of its territory's list.
            Assert.Empty(manager.getCardsByTerritory(territory.id));

            controller.restore(new List<long> { card.id });
            Assert.Equal(new[] { card.id }, manager.getCardsByTerritory(territory.id));

            controller.delete(new List<long> { card.id });
            // The second delete in a row acts on a card already in trash and removes it from
            // getAllCards.
            controller.delete(new List<long> { card.id });
            Assert.DoesNotContain(card.id, manager.getAllCards());
            Assert.Equal(new[] { "putOnTrash", "restoreFromTrash", "putOnTrash", "delete" }, LogsOf(card.id).Select(l => l.action));
            // The final delete entry keeps the card's name in its description, after the card
            // itself is gone.
            Assert.Contains("О мусоре", LogsOf(card.id).Last().description);
        }

        /// <summary>
        /// With the sign-on-ready setting on, marking an unsigned card ready is refused; with the
        /// setting off, state and flags are stored. A last call then opens a selectAdopDate dialog
        /// and shows one message naming the card.
        /// </summary>
        [Fact]
        public void StateIsSetUnsignedCardsAreRefusedWhenSettingsSaySo()
        {
            Territory territory = Database.Territory("rs.001");
            Card card = Database.Card(territory, "О статусе", new DateTime(2024, 3, 3));
            CardController controller = new CardController();
            List<long> ids = new List<long> { card.id };

            // The setting sits on the shared session, so finally turns it back off for the tests
            // that follow.
            Session.CurrentSession.programmSettings.chkSingOnReady = true;
            try
            {
                // The three flags map to wasSend, serverProcessed and isReady, as the checks below
                // show; the card has no signature, so asking for isReady is refused.
                Exception refused = Assert.Throws<Exception>(() => controller.setResponse(ids, "соответствует", "действующий", false, false, true));
                Assert.Contains("без ЭЦП", refused.Message);
            }
            finally
            {
                Session.CurrentSession.programmSettings.chkSingOnReady = false;
            }

            controller.setResponse(ids, "соответствует", "проект", true, true, true);
            Card stored = new CardORMManager().viewcard(card.id);
            Assert.Equal("проект", stored.state.stateNpa);
            Assert.Equal("соответствует", stored.state.conform);
            Assert.True(stored.state.wasSend && stored.state.serverProcessed && stored.state.isReady);

            List<string> asked = Dialogs.Answer(() => controller.setResponse(ids, "соответствует", "действующий", false, false, false),
                fill: form => ((selectAdopDate)form).cbEdition.Text = new DateTime(2024, 3, 3).ToString());
            Assert.Contains("О статусе", Assert.Single(asked));
            stored = new CardORMManager().viewcard(card.id);
            Assert.Equal("действующий", stored.state.stateNpa);
            // Passing false for the ready flag clears the isReady set by the earlier call.
            Assert.False(stored.state.isReady);
        }
    }
}
