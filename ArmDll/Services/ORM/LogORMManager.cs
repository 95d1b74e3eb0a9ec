/*
 * Stores and queries Log entries through an NHibernate session from SessionManager, and each
 * method opens its own transaction and commits it right after its single query or save. The
 * queries return a user's log entries for a date range filtered by target type and action, the
 * time of a user's most recent entry, and users rebuilt from user-delete entries.
 */
using System;
using System.Collections.Generic;

using ArmDll.DomainModel;
using System.Collections;

namespace ArmDll.Services.ORM
{
    public class LogORMManager
    {
        public void save(Log log)
        {
            NHibernate.ISession session = SessionManager.getSession();
            session.BeginTransaction();
            session.Save(log);
            session.Transaction.Commit();
        }

        /// <summary>
        /// The range covers whole days: fromDate is cut to its midnight and toDate is extended to
        /// 23:59:59, so equal dates return that entire day. A null targetType or action is sent as
        /// an empty string and then matches only entries whose value is empty.
        /// </summary>
        public IList getUserLogs(DateTime fromDate, DateTime toDate, string targetType, string action, int userId)
        {
            NHibernate.ISession session = SessionManager.getSession();
            session.BeginTransaction();
            IList result = session.CreateQuery("select log from Log as log where log.userId = " + userId + " and log.targetType = :targetType and log.action = :action and log.date >= '" + fromDate.ToString("yyyyMMdd 00:00:00") + "' and log.date <= '" + toDate.ToString("yyyyMMdd 23:59:59") + "'")
                .SetString("targetType", targetType ?? String.Empty)
                .SetString("action", action ?? String.Empty)
                .List();
            session.Transaction.Commit();
            return result;
        }

        public string getLastUserActivity(int userId)
        {
            NHibernate.ISession session = SessionManager.getSession();
            session.BeginTransaction();
            // The sort is ascending by date, so the last element is the most recent entry.
            IList result = session.CreateQuery("select log from Log as log where log.userId = " + userId + " order by log.date").List();
            session.Transaction.Commit();

            // When the user has no entries, placeholder text is returned instead of a date.
            if (result.Count == 0)
                return "<-не известно->";
            else
                return ((Log)result[result.Count-1]).date.ToString();
        }

        /// <summary>
        /// Each user-delete log entry becomes a User with its id taken from targetId and its login
        /// taken from description, so a user logged as deleted twice appears twice.
        /// </summary>
        public List<User> getDeletedUsers()
        {
            NHibernate.ISession session = SessionManager.getSession();
            session.BeginTransaction();
            IList result = session.CreateQuery("select log from Log as log where log.targetType = 'user' and log.action = 'delete'").List();
            session.Transaction.Commit();
            List<User> deletedUsers = new List<User>();
            User user;
            foreach (Log log in result)
            {
                user = new User();
                user.id = (int)log.targetId;
                user.login = log.description;
                deletedUsers.Add(user);
            }
            return deletedUsers;
        }
    }
}
