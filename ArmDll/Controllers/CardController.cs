/*
 * Moves cards to the trash, deletes them for good, restores them and sets their response status
 * through CardORMManager. delete and restore write a Log entry for each card they change. Each
 * entry records the user from Session.CurrentSession.loggedUser and a description built from the
 * card's kind, adoption date, number, subject and name. setResponse may open a modal dialog to
 * choose an adoption date and writes that date through its own NHibernate session before passing
 * the other fields to CardORMManager.setResponse. Two static helpers fill in a missing kind and
 * test whether a card's kind type is "card".
 */
using System;
using System.Collections.Generic;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using System.Windows.Forms;
using ArmDll.Services;
using ArmDll.UI;
using NHibernate;

namespace ArmDll.Controllers
{
    public class CardController
    {
        /// <summary>
        /// One ORM manager is shared by all methods of this controller instance.
        /// </summary>
        private CardORMManager _cardOrmMgr = new CardORMManager();

        /// <summary>
        /// Deletion has two steps. A card not yet flagged is only flagged and logged as putOnTrash;
        /// a card already flagged is removed for good and logged as delete. Passing the same id in
        /// two calls first trashes the card and then deletes it.
        /// </summary>
        public void delete(List<long> cards)
        {
            foreach (long id in cards)
            {
                Card card = _cardOrmMgr.load(id);

                if (card.state.deleted)
                {
                    _cardOrmMgr.deleteCard(card);

                    Log log = new Log();
                    log.date = DateTime.Now;
                    log.targetId = card.id;
                    log.userId = Session.CurrentSession.loggedUser.id;
                    log.targetType = Log.TargetTypes.card();
                    log.action = Log.Actions.delete();
                    // The card object is still in memory after deleteCard, so its fields can still
                    // be read to build the description.
                    string desc = card.kind.name+" от ";
                    desc += card.adoption.date;
                    desc += " №" + card.adoption.number;
                    desc += " " + card.adoption.subject.name;
                    desc += " ('" + card.name + "')";
                    log.description = desc;
                    new LogORMManager().save(log);
                }

                else
                {
                    card.state.deleted = true;
                    _cardOrmMgr.update(card);

                    // Log's constructor already stamps the current time, so date is not set again
                    // in this branch.
                    Log log = new Log();
                    log.targetId = card.id;
                    log.userId = Session.CurrentSession.loggedUser.id;
                    log.targetType = Log.TargetTypes.card();
                    log.action = Log.Actions.putOnTrash();
                    string desc = card.kind.name + " от ";
                    desc += card.adoption.date;
                    desc += " №" + card.adoption.number;
                    desc += " " + card.adoption.subject.name;
                    desc += " ('" + card.name + "')";
                    log.description = desc;
                    new LogORMManager().save(log);
                }
            }
        }


        /// <summary>
        /// Clears the trash flag on each card and logs restoreFromTrash. Each card is updated
        /// separately, so cards handled before a failure stay restored.
        /// </summary>
        public void restore(List<long> cards)
        {
            foreach (long id in cards)
            {
                Card card = _cardOrmMgr.load(id);
                card.state.deleted = false;
                _cardOrmMgr.update(card);

                Log log = new Log();
                log.targetId = card.id;
                log.userId = Session.CurrentSession.loggedUser.id;
                log.targetType = Log.TargetTypes.card();
                log.action = Log.Actions.restoreFromTrash();
                string desc = card.kind.name + " от ";
                desc += card.adoption.date;
                desc += " №" + card.adoption.number;
                desc += " " + card.adoption.subject.name;
                desc += " ('" + card.name + "')";
                log.description = desc;
                new LogORMManager().save(log);
            }
        }


        public void setResponse(List<long> cardsChangeList, string conform, string state, bool wasSend, bool serverProcessed, bool isReady)
        {
            // Ids of documents without a digital signature. Remove below returns true only while
            // the id is still in this list.
            List<long> needSign=_cardOrmMgr.getNotSignDocs();

            foreach (long id in cardsChangeList)
            {
                // Marking an unsigned document ready is refused when the settings require a
                // signature. The exception stops the loop, so cards earlier in the list keep their
                // new response.
                if (needSign.Remove(id) && Session.CurrentSession.programmSettings.chkSingOnReady && isReady)
                {
                    throw new Exception("Нельзя выставлять статус 'готов к выгрузке' для документов без ЭЦП, т.к. это запрещено в настройках системы.");
                }

                Card card = _cardOrmMgr.load(id);

                // Moving a card out of the "проект" state into any other state asks the user for
                // an adoption date taken from the card's editions.
                if (!string.IsNullOrEmpty(card.state.stateNpa) && card.state.stateNpa.Equals("проект") && !state.Equals("проект"))
                {
                    selectAdopDate ad = new selectAdopDate();

                    foreach (var e in card.editions)
                    {
                        // Every edition date is offered, and the combo text ends up as the last
                        // edition's date, which becomes the default choice.
                        ad.cbEdition.Items.Add(e.date);
                        ad.cbEdition.Text = e.date.ToString();

                    }

                    ad.label3.Text = _cardOrmMgr.GetDescription(id);
                    ad.ShowDialog();
                    if (ad.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // The chosen date is written in a separate session and transaction, and
                        // only when the dialog returns OK; cancelling keeps the old adoption date.
                        ISession session = SessionManager.getSession();
                        session.BeginTransaction();
                        Card cardToUpdate = session.Load<Card>(id);
                        cardToUpdate.adoption.date = Convert.ToDateTime(ad.cbEdition.Text);
                        session.Transaction.Commit();
                        ad.Close();
                    }
                    ad.Dispose();
                }
                // Setting the "проект" state resets the adoption date to the date of the card's
                // first edition.
                if (state.Equals("проект"))
                {
                    ISession session = SessionManager.getSession();
                    session.BeginTransaction();
                    Card cardToUpdate = session.Load<Card>(id);
                    cardToUpdate.adoption.date = _cardOrmMgr.getDataFirstEdition(card);
                    session.Transaction.Commit();
                }

                // Runs for every card, whether or not its date was changed above.
                _cardOrmMgr.setResponse(id, conform, state, wasSend, serverProcessed, isReady);


            }
        }

        public static void SetCardKindTypeName(Card card, string cardKindTypeName)
        {
            if (card.kind == null)
            {
                List<Kind> kinds = new KindORMManager().getKindsByType(cardKindTypeName);

                // Only the first kind found is used; if no kind of this type exists, indexing the
                // empty list throws ArgumentOutOfRangeException.
                card.kind = kinds[0]; // kinds list is not empty. At case of exeption logging needed;
            }

        }
        static public bool IsCard(ArmDll.DomainModel.Card _card)
        {
            // The comparison ignores case, so "Card" or "CARD" also count. A card with no kind or
            // no kind type throws NullReferenceException.
            return 0 == string.Compare(_card.kind.type.name, "card", true);
        }
    }
}
