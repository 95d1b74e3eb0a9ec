/*
 * Data access for Territory records. Instance methods take the session from SessionManager and
 * wrap their work in a transaction. The static getTerritories and findTerritory overloads run on a
 * session the caller supplies, so other code can use them inside its own transaction.
 * removeTerritory refuses a territory whose subjects adopted cards, and checkTerritory warns
 * through a dialog about duplicated codes or names.
 */
using System;
using System.Collections.Generic;
using ArmDll.DomainModel;
using NHibernate;
using NHibernate.Criterion;
using ArmDll.Helpers;
using System.Linq;

namespace ArmDll.Services.ORM
{
    public class TerritoryORMManager
    {
        public List<ArmDll.DomainModel.Territory> getTerritories()
        {
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return getTerritories(s);
            }
            finally
            {
                // Commit sits in finally, so the transaction is closed whether the query returns
                // or throws.
                s.Transaction.Commit();
            }
        }

        public Territory getTerritory(long territoryId)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            // Load may return a proxy without querying, so an unknown id may only surface when the
            // territory is first used.
            ArmDll.DomainModel.Territory t = session.Load<Territory>(territoryId);
            session.Transaction.Commit();
            return t;
        }

        public void saveTerritory(Territory t)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            session.Save(t);
            session.Transaction.Commit();
        }

        public void updateTerritory(Territory t)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            // SaveOrUpdate on the merged instance inserts or updates the territory whether or not
            // it came from this session.
            session.SaveOrUpdate(session.Merge(t));
            session.Transaction.Commit();
        }

        public Territory findTerritory(string code)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            try
            {
                return findTerritory(s, code);
            }
            finally
            {
                s.Transaction.Commit();
            }
        }

        /// <summary>
        /// Blocks deletion when any card's adoption subject belongs to this territory, throwing an
        /// Exception whose inner exception lists the card names and adoption dates; otherwise the
        /// merged instance is deleted and the transaction committed.
        /// </summary>
        public void removeTerritory(Territory t)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            List<Card> cards = session.CreateQuery("select card from Card as card where card.adoption.subject.territory.id="
           + t.id).List<Card>() as List<Card>;
            if (cards.Count > 0)
            {
                string cardList = "";
                foreach (ArmDll.DomainModel.Card item in cards)
                {
                    cardList += Environment.NewLine + item.name + ", " + item.adoption.date;
                }
                throw new Exception("На удаляемой территории числятся " + cards.Count + " НПА. Удаление не возможно."
                    , new Exception("Полный список:" + Environment.NewLine + cardList + Environment.NewLine));
            }
            session.Delete(session.Merge(t));
            session.Transaction.Commit();
        }

        public static List<Territory> getTerritories(ISession s)
        {
            return s.CreateQuery("select territory from Territory as territory")
                .List<ArmDll.DomainModel.Territory>()
                 as List<ArmDll.DomainModel.Territory>;
        }

        /// <summary>
        /// Returns the first territory with this code, or null; no transaction is opened here, so
        /// the caller's session state applies.
        /// </summary>
        public static Territory findTerritory(ISession s, string code)
        {
            List<ArmDll.DomainModel.Territory> terr = s.CreateQuery("select territory from Territory as territory where territory.code = :code")
                    .SetString("code", code)
                    .List<ArmDll.DomainModel.Territory>()
                     as List<ArmDll.DomainModel.Territory>;
            foreach (ArmDll.DomainModel.Territory item in terr)
            {
                return item;
            }
            return null;
        }

        /// <summary>
        /// Static lookup that opens its own transaction on the SessionManager session and returns
        /// the code of the first territory with this name, or null.
        /// </summary>
        public static string findCodeByName(string nameTerritory)
        {
            var s = SessionManager.getSession();
            s.BeginTransaction();
            List<string> terr = s.CreateQuery("select territory.code from Territory as territory where territory.name = :name")
                    .SetString("name", nameTerritory)
                    .List<string>()
                     as List<string>;
            foreach (string item in terr)
            {
                return item;
            }
            return null;
        }

        public void checkTerritory()
        {
            var s = SessionManager.getSession();
            s.BeginTransaction();
            // Selects every territory whose code or name is shared with another row; for example,
            // two rows with code "X" both appear, each added to the message as "name, code; ".
            var terr = s.CreateQuery("select territory from Territory as territory where territory.code in (Select territory.code from territory group by territory.code having Count(*)>1) or territory.name in (select territory.name from territory group by territory.name having Count(*)>1)")
                    .List<Territory>()
                     as List<Territory>;
            
            if (terr.Count > 0)
            {
                var str = "";
                foreach (var item in terr)
                {
                    str = str + item.name + ", " + item.code + "; ";
                }
                // This only warns: duplicates do not stop the caller, and the transaction is still
                // committed afterwards.
                ArmDll.Forms.ErrorForm.ShowDialog("В системе зарегистрированы муниципалитеты с совпадающим ВКМО или наименованием. Для корректной работы программы не допускайте дублирования муниципалитетов." + str);
            }
            s.Transaction.Commit();
        }
    }
}
