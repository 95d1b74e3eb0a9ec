/*
 * Loads, saves, updates, deletes and searches Card records through NHibernate sessions taken from
 * SessionManager, and offers one LINQ to SQL read that projects a card into a detached object
 * graph. The static load and save take a caller's session and open their own serializable
 * transaction only when none is active, so they can join an outer unit of work. The instance
 * wrappers fetch the session themselves. Most query methods begin a transaction on the shared
 * session, run an HQL or native SQL query that returns card ids, commit and hand back the list.
 * The state flags deleted, wasSend, isReady, serverProcessed and isNormative decide which cards
 * each id query selects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NHibernate;
using System.Data.Linq;
using ArmDll;
using ArmDll.DomainModel;
using System.Transactions;
using System.Collections;
using System.Linq;
using System.Diagnostics;
using ArmDll.Controllers;
using ArmDll.Services.ORM.SQLQuerys;

namespace ArmDll.Services.ORM
{
    public class CardORMManager
    {
        /// <summary>
        /// findCards calls build on this instance before reading its query, so the query text
        /// reflects the parameters of the latest call.
        /// </summary>
        private FindCardsQuery _findCardsQuery = new FindCardsQuery();

        /// <summary>
        /// Returns the card with the given id through the caller's session; ISession.Load may
        /// return an uninitialized proxy, so a missing id can surface only when a property is first
        /// read.
        /// </summary>
        public static Card load(ISession s, long cardId)
        {
            bool isSelfTransaction = false;
            // The method owns the transaction only when the session has none or it is inactive.
            // Only the owner commits or rolls back, which leaves an outer transaction for its
            // caller to finish.
            if (s.Transaction == null || !s.Transaction.IsActive)
            {
                isSelfTransaction = true;
            }
            if (isSelfTransaction)
            {
                s.BeginTransaction(System.Data.IsolationLevel.Serializable);
            }
            try
            {
                Card card = s.Load<Card>(cardId);
                if (isSelfTransaction)
                {
                    s.Transaction.Commit();
                }
                return card;
                    
            } catch (Exception e)
            {
                // The error is traced, and any owned transaction is rolled back before the bare
                // throw rethrows it with its original stack trace.
                System.Diagnostics.Trace.WriteLine(e.ToString());
                
                if (isSelfTransaction) {
                    s.Transaction.Rollback();
                }
                throw;

            }

        }

        /// <summary>
        /// Uses the shared session from SessionManager, so the card stays attached to that session
        /// after return.
        /// </summary>
        public Card load(long cardId)
        {
            ISession s = SessionManager.getSession();
            return load(s, cardId);
        }


        /// <summary>
        /// Builds text such as kind "Order", number "12", subject "Council" and name "Budget" into
        /// "Order от &lt;date&gt; №12 Council ('Budget')". The date uses DateTime's default
        /// formatting, and kind, adoption and subject must all be set on the loaded card.
        /// </summary>
        public String GetDescription(long cardId)
        {
            ISession s = SessionManager.getSession();
            Card card = load(s, cardId);
            string desc = card.kind.name + " от ";
            desc += card.adoption.date;
            desc += " №" + card.adoption.number;
            desc += " " + card.adoption.subject.name;
            desc += " ('" + card.name + "')";
            return desc;
        }

        public Card viewcard(long cardId)
        {
            // Reads through a LINQ to SQL data context built from the current server's connection
            // string instead of the NHibernate session.
            ArmDatabase.ArmMunicipalDataContext db = new ArmDatabase.ArmMunicipalDataContext(ServerListController.getServerConnection().connectionString);

			Card card = new Card();
			using (var ts = new TransactionScope())
			{
					// Copies only the listed fields into new domain objects, so the result is
					// attached to no NHibernate session. FirstOrDefault replaces the initial new
					// Card(), which means an unknown id returns null.
					card = db.Cards.Where(c => c.id == cardId).Select(c => new Card()
				{
					id = c.id,
					name = c.name,
					kind = new Kind()
					{
						id = c.Kind.id,
						name = c.Kind.name,
						type = new DomainModel.Type()
						{
							id = c.Kind.Type.id,
							name = c.Kind.Type.name
						}
					},
							adoption = new Adoption()
					{
						id = c.Adoption.id,
								number = c.Adoption.number,
						date = c.Adoption.date,
						subject = new Subject()
						{
							id = c.Adoption.Subject.id,
							name = c.Adoption.Subject.name
						}
					},
                    registryId = (Guid)c.registryId,
					state = new State()
					{
						id = c.State.id,
						conform = c.State.conform,
                        stateNpa = c.State.state1,
						wasSend = c.State.wasSend,
						deleted = c.State.deleted,
						isReady = c.State.isReady,
						juristicProcessing = c.State.juristicProcessing,
                        isNormative = c.State.isNormative,
                        serverProcessed = c.State.serverProcessed
					}
				}).FirstOrDefault();
			}
			

            return card;
        }

        /// <summary>
        /// Follows load's ownership rule: it opens a serializable transaction only if none is
        /// active, and it commits or rolls back only that one.
        /// </summary>
        public static void save(ISession s, Card currentNpaCard)
        {
            bool isSelfTransaction = false;
            if (s.Transaction == null || !s.Transaction.IsActive)
            {
                isSelfTransaction = true;
            }
            if (isSelfTransaction)
            {
                s.BeginTransaction(System.Data.IsolationLevel.Serializable);
            }
            try
            {
                s.Save(currentNpaCard);
                if (isSelfTransaction)
                {
                    s.Transaction.Commit();
                }


            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
                if (isSelfTransaction)
                {
                    s.Transaction.Rollback();
                }
                throw;

            }
        }

        public void save(Card card)
        {
            ISession session = SessionManager.getSession();
            save(session, card);
        }

        /// <summary>
        /// Merge copies the state of a possibly detached card onto the session's persistent
        /// instance, and that instance is then updated. The transaction is rolled back and the
        /// error rethrown on failure.
        /// </summary>
        public void update(Card card)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            try
            {
                s.Update(s.Merge(card));
                s.Transaction.Commit();
            }
            catch
            {
                s.Transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Returns the ids of ready, normative, unsent and not deleted cards of type 'card' in
        /// territory tId, newest id first. tId is written into the HQL text as a number.
        /// </summary>
        public List<long> getNotSendedNpa(long tId)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            IList<long> list = s.CreateQuery("select id from Card as card where card.state.deleted = 0 and card.state.wasSend = 0 and card.kind.type.name = 'card' and card.state.isNormative = 1 and card.state.isReady = 1  and card.adoption.subject.territory.id = " + tId + " order by card.id desc").List<long>();
            s.Transaction.Commit();
            return (List<long>)list;
        }

        /// <summary>
        /// Same as getNotSendedNpa, but for type 'additionInfo' and without the isNormative
        /// condition.
        /// </summary>
        public List<long> getNotSendedAddInfo(long tId)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            IList<long> list = s.CreateQuery("select id from Card as card where card.state.deleted = 0 and card.state.wasSend = 0 and card.kind.type.name = 'additionInfo' and card.state.isReady = 1 and card.adoption.subject.territory.id = " + tId + " order by card.id desc").List<long>();
            s.Transaction.Commit();
            return (List<long>)list;
        }

        //Получить все нпа с текущего сервера
        public List<long> getCardsByTerritory(long tId)
        {

            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            // Returns every not deleted card in the territory, whatever its send or ready state.
            IList<long> list = s.CreateQuery("select id from Card as card where card.state.deleted = 0 and card.adoption.subject.territory.id = " + tId + " order by card.id desc").List<long>();
            s.Transaction.Commit();
            return (List<long>)list;
        }

        //Получить все доп. инф., отправленные на сервер
        public List<long> getLoadedAdditionInfo(long tId, long addInfoId)
        {

            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            // Selects addition info of kind addInfoId that has been sent and processed by the
            // server but is not yet attached to a report.
            IList<long> list = s.CreateQuery("select id from Card as card where card.state.deleted = 0 and card.state.wasSend = 1 and card.report is null and card.kind.type.name = 'additionInfo' and card.state.serverProcessed = 1 and card.adoption.subject.territory.id = " + tId + " and card.kind.id = " + addInfoId + " order by card.id desc").List<long>();
            s.Transaction.Commit();
            return (List<long>)list;
        }

        public List<long> getReportAdditionInfos(long reportId)
        {

            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            // Returns the ids of cards attached to the given report, including deleted ones,
            // because no state filter is applied.
            IList<long> list = s.CreateQuery("select id from Card as card where card.report.id =" + reportId + " order by card.id desc").List<long>();
            s.Transaction.Commit();
            return (List<long>)list;
        }

        public void deleteCard(Card card)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            // Removes the row itself after merging, unlike the state.deleted flag that the other
            // queries filter on.
            s.Delete(s.Merge(card));
            s.Transaction.Commit();
        }

        public List<long> getAllCards()
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            // Returns all ids with no state filter, so deleted cards are included.
            IList<long> list = s.CreateQuery("select id from Card as card order by card.id desc").List<long>();
            s.Transaction.Commit();
            return (List<long>)list;
        }

        /// <summary>
        /// Marks each listed card as sent inside one transaction, so all the flags reach the
        /// database together at the single commit. An empty list commits without changes.
        /// </summary>
        public void sendCards(IList<long> cardsList)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            Card card = null;
            foreach (long cId in cardsList)
            {
                card = s.Load<Card>(cId);
                card.state.wasSend = true;
                s.Update(card);
            }
            s.Transaction.Commit();
        }

        /// <summary>
        /// Stores the server's answer on the card's state. No Update call is needed, because the
        /// loaded card is persistent and NHibernate's dirty checking flushes the changes at commit.
        /// </summary>
        public void setResponse(long cardId, string conform, string state, bool wasSend, bool serverProcessed, bool isReady)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            Card card = s.Load<Card>(cardId);
            card.state.conform = conform;
            card.state.stateNpa = state;
            card.state.serverProcessed = serverProcessed;
            card.state.wasSend = wasSend;
            card.state.isReady = isReady;
            s.Transaction.Commit();
        }

        public List<long> getDeletedNpa()
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            IList<long> list = s.CreateQuery("select id from Card as card where card.state.deleted = 1 order by card.id desc").List<long>();
            s.Transaction.Commit();
            return (List<long>)list;
        }

        /// <summary>
        /// Looks for a card with the same kind name, territory code, number and registryId whose
        /// adoption date falls in the year ending on this card's date. For example, 2020-03-15
        /// gives the range '20190315 00:00:00' to '20200315 23:59:59'.
        /// </summary>
        public Card findCard(Card card)
        {
            DateTime dateFrom = card.adoption.date.AddYears(-1);

            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            string query ="select card from Card as card where card.kind.name = :kindName and card.adoption.date >= '" + dateFrom.ToString("yyyyMMdd 00:00:00")
             + "' and card.adoption.date <= '" + card.adoption.date.ToString("yyyyMMdd 23:59:59")
             + "' and card.adoption.subject.territory.code = :territoryCode and card.adoption.number = :number"+
             " and card.registryId = '"+card.registryId+"'";
             // The kind name, territory code and number are bound as parameters, while the dates
             // and registryId are written as literals into the query text.
             IList list = s.CreateQuery(query)
                 .SetParameter("kindName", card.kind.name)
                 .SetParameter("territoryCode", card.adoption.subject.territory.code)
                 .SetParameter("number", card.adoption.number)
                 .List();
            // Returns the first match after committing; an empty result commits and returns null.
            foreach (Card c in list)
            {
                s.Transaction.Commit();
                return c;
            }
            s.Transaction.Commit();
            return null;
        
        }

        /// <summary>
        /// Starts no transaction, so it runs in whatever transaction state the caller's session
        /// has, and it returns the first match or null.
        /// </summary>
        public static Card findCardByRegId(ISession s, string registryId)
        {
            string query = "select card from Card as card where card.registryId = :registryId";
            IList list = s.CreateQuery(query).SetString("registryId", registryId).List();
            foreach (Card c in list)
            {
                return c;
            }
            return null;
        
        }

        public static Card findCardByRegId(string registryId)
        {
            ISession s = SessionManager.getSession();
            return findCardByRegId(s, registryId);

        }

        /// <summary>
        /// Native SQL that returns the ids of other cards whose editions carry an 'additionInfo'
        /// link pointing at this card. A source such as '/content/act/abc.html' is stripped to
        /// 'abc' and compared with the registry id as text, and the card itself is excluded.
        /// </summary>
        public static List<long> findCardBySource(long cardToBeSaveId){
            ISession s = SessionManager.getSession();
			s.BeginTransaction();
	string query = "SELECT linkCard.id\r\nFROM [Card] cardToBeSave, [Link] l, [edition] linkEdition, [card] linkCard, [Type] ty\r\nwhere Convert(varchar(MAX), cardToBeSave.registryId) = Replace(Replace(l.[source], '/content/act/', ''), '.html', '')\r\nand l.editionId = linkEdition.Id\r\nand linkEdition.cardId = linkCard.Id\r\nand l.typeId = ty.id\r\nand ty.Name = 'additionInfo'\r\nand cardToBeSave.id <> linkCard.id\r\nand cardToBeSave.id = "+cardToBeSaveId;
			IList<long> list = s.CreateSQLQuery(query).List<long>();
			s.Transaction.Commit();
			return (List<long>)list;
		
		}

        /// <summary>
        /// Runs the prepared native SQL and returns raw rows, whose shape depends on the columns
        /// that FindCardsQuery selects.
        /// </summary>
        public IList findCards(FindCardParameters findCardParameters)
        {
            _findCardsQuery.build(findCardParameters);
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            IList list = s.CreateSQLQuery(_findCardsQuery.query).List();
            s.Transaction.Commit();
            return list;
        }

        public List<long> getNotSignDocs()
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            // Produces one row per unsigned edition, so a card with two unsigned editions appears
            // twice.
            IList<long> list = s.CreateQuery("select edition.card.id " + 
                    "from Edition as edition " +
                    "where edition.signature is null").List<long>();
            s.Transaction.Commit();
            return (List<long>)list;
        }


        /// <summary>
        /// Получает документ из БД по идентификатору из реестра
        /// </summary>
        /// <returns>Документ или null</returns>
        public static Card getDocumentFromDB(string regId)
        {
            // Delegates to findCardByRegId, so it runs on the shared session without its own
            // transaction.
            return findCardByRegId(regId);
        }

        /// <summary>
        /// Sorts the edition dates ascending and takes the first, which is the earliest; a card
        /// with no editions yields DateTime.MinValue.
        /// </summary>
        public DateTime getDataFirstEdition(Card card)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            List<DateTime> list = (List<DateTime>)s.CreateQuery("SELECT edition.date FROM Edition as edition where edition.card =" + card.id).List<DateTime>();
            s.Transaction.Commit();
            list.Sort();
            if (list.Count != 0)
                return list[0];
            else
                return DateTime.MinValue;
        }

        public static List<Edition> getEditions(Card card)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            List<Edition> list = (List<Edition>)s.CreateQuery("select edition from Edition as edition where edition.card =" + card.id).List<Edition>();
            s.Transaction.Commit();
            return list;
        }

        /// <summary>
        /// Returns the ids of not deleted cards whose adoption date and create time both fall
        /// within their ranges, inclusive to whole days. An adoptionDateTo of 2021-06-30 14:00
        /// becomes '20210630 23:59:59'. Each empty string argument skips its filter.
        /// </summary>
        public static IList findCardsByDate(DateTime adoptionDateFrom, DateTime adoptionDateTo, 
            DateTime createTimeFrom, DateTime createTimeTo, string territory, string number, string name, string kind)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            StringBuilder hql = new StringBuilder("SELECT card.id from Card AS card " +
                "WHERE card.state.deleted <> 1 " +

               "AND card.adoption.date >= '" + adoptionDateFrom.ToString("yyyyMMdd 00:00:00")
               + "' AND card.adoption.date <= '" + adoptionDateTo.ToString("yyyyMMdd 23:59:59")


                 + "' AND card.createTime >= '" + createTimeFrom.ToString("yyyyMMdd 00:00:00") +
               "' AND card.createTime <= '" + createTimeTo.ToString("yyyyMMdd 23:59:59")+"'");
               
            if (territory != "")
            {
                // Resolves the territory name to a code, then to a Territory, and compares by that
                // entity's id; an unknown name leaves t as whatever findTerritory returns.
                string code = TerritoryORMManager.findCodeByName(territory);
                TerritoryORMManager territoryManager = new TerritoryORMManager();
            DomainModel.Territory t = territoryManager.findTerritory(code);
                hql.Append(" and card.adoption.subject.territory = '" + t.id +"'");
            }

            if (kind != "")
            {
                // The kind name is resolved to an id, which is written into the query text.
                long kindID = KindORMManager.findKindId(kind);
                hql.Append(" and card.kind=" + kindID);
            }

            if (number != "")
                hql.Append(" and card.adoption.number = :number");
            if (name != "")
            hql.Append(" and card.name = :name");


            // всегда сортируем по дате и времени
            hql.Append(" order by card.adoption.date, card.createTime desc");

            // Orders by adoption date ascending, then create time descending within the same date.
            IQuery query = session.CreateQuery(hql.ToString());
            if (number != "")
                query.SetString("number", number);
            if (name != "")
                query.SetString("name", name);
            IList list = query.List();
            session.Transaction.Commit();

            return list;

        }

    }
}
