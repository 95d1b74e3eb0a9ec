/*
 * Data access for Subject entities through the shared session from SessionManager; each method
 * opens a transaction, runs a load, save, update or HQL query, and commits. Card and publication
 * subjects are told apart by their kind type name, 'cardSubject' or 'publicationSubject'.
 * CheckSubject refuses a subject that any card's adoption still references.
 */
using System;
using System.Collections.Generic;
using ArmDll.DomainModel;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;
using System.Linq;

namespace ArmDll.Services.ORM
{
    public class SubjectORMManager
    {
        public Subject getSubject(long id)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            // NHibernate Load can hand back a proxy without querying, so a missing id may only
            // surface when the returned subject is first used.
            Subject subject = session.Load<Subject>(id);
            session.Transaction.Commit();
            return subject;
        }
        public void save(Subject sbj)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            session.Save(sbj);
            session.Transaction.Commit();
        }
        public void update(Subject sbj)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            // Merge copies the given subject's state onto the session's own instance, and Update
            // receives that instance, so a subject from another session can be saved without a
            // conflict.
            session.Update(session.Merge(sbj));
            session.Transaction.Commit();
        }

        /// <summary>
        /// Collects every card adopted by this subject. If there are any, it rolls back and throws
        /// an Exception whose inner exception lists each card as name and adoption date, one per
        /// line; otherwise it commits and returns.
        /// </summary>
        public void CheckSubject(Subject sb)
        {
            var s = SessionManager.getSession();
            s.BeginTransaction();
            List<Card> cards = s.CreateQuery("select card from Card as card where card.adoption.subject.id=" + sb.id)
                .List<Card>()
                 as List<Card>;
            if (cards.Count > 0)
            {
                string cardList = "";
                foreach (ArmDll.DomainModel.Card item in cards)
                {
                    cardList += Environment.NewLine + item.name + ", " + item.adoption.date;
                }
                s.Transaction.Rollback();
                throw new Exception("Этот источник используется в " + cards.Count + " НПА. Удаление не возможно."
                    , new Exception("Полный список:" + Environment.NewLine + cardList + Environment.NewLine));
            }
            s.Transaction.Commit();
        }

        /// <summary>
        /// Returns the first card subject with this name in the territory with this code, or null
        /// when none match.
        /// </summary>
        public Subject findCardSubject(string name, string code)
        {
            var s = SessionManager.getSession();
            s.BeginTransaction();
            var q = "select subject from Subject as subject where subject.kind.type.name = 'cardSubject' and subject.territory.code = :code and subject.name = :name";
            List<Subject> subj = s.CreateQuery(q)
                .SetString("code", code)
                .SetString("name", name)
                .List<Subject>() as List<Subject>;
            s.Transaction.Commit();
            // The loop returns on its first item, so only the first result is used and an empty
            // list falls through to null.
            foreach (ArmDll.DomainModel.Subject item in subj)
            {
                return item;
            }
            return null;
        }

        public IList<Subject> findCardSubjects(string code)
        {
            var s = SessionManager.getSession();
            s.BeginTransaction();
            var q = "select subject from Subject as subject where subject.kind.type.name = 'cardSubject' and subject.territory.code = :code";
            IList<Subject> subj = s.CreateQuery(q)
                .SetString("code", code)
                .List<Subject>();
            s.Transaction.Commit();
            return subj;
        }
        /// <summary>
        /// Same lookup for publication sources, additionally filtered by the kind name passed as
        /// type.
        /// </summary>
        public Subject findPublicationSource(string name, string type, string code)
        {
            var s = SessionManager.getSession();
            s.BeginTransaction();
            var q = "select subject from Subject as subject where subject.kind.type.name = 'publicationSubject' and subject.kind.name = :type"
                + " and subject.territory.code = :code and subject.name = :name";
            List<Subject> subj = s.CreateQuery(q)
                .SetString("type", type)
                .SetString("code", code)
                .SetString("name", name)
                .List<Subject>() as List<Subject>;
            s.Transaction.Commit();
            foreach (ArmDll.DomainModel.Subject item in subj)
            {
                return item;
            }
            return null;
        }

        /// <summary>
        /// Lists publication subjects of the given kind in the given territory, matched by the two
        /// ids; both arguments must be non-null.
        /// </summary>
        public IList<DomainModel.Subject> findByTerritoryAndKind(DomainModel.Territory t, DomainModel.Kind k)
        {
            var s = SessionManager.getSession();
            s.BeginTransaction();
            var q = "select subject from Subject as subject where subject.kind.type.name = 'publicationSubject'"
                    + "and subject.kind.id = " + k.id + " and subject.territory.id = " + t.id;
            IList<Subject> subj = s.CreateQuery(q).List<Subject>();
            s.Transaction.Commit();
            return subj;
        }
    }
}
