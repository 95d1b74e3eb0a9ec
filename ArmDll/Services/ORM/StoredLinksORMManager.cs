/*
 * Reads and changes StoredLink records through NHibernate. Each public instance method except
 * saveStoredLink takes the session from SessionManager, begins a transaction and passes the
 * session to a static method of the same name; the static methods can also run inside a caller's
 * own transaction. Read methods commit in finally whether or not the query succeeded. Writing
 * methods roll back on an exception, rethrow it, and commit only while the transaction is still
 * active. The lookups for a single record return the first match or null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using ArmDll.DomainModel;

namespace ArmDll.Services.ORM
{
    public class StoredLinksORMManager
    {
        /// <summary>
        /// получение хранимых ссылок для пользователя
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<DomainModel.StoredLink> getStoredLinks(string userId)
        {

            // The commit in finally ends the read transaction even when the query throws, before
            // the exception leaves the method.
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return getStoredLinks(s, userId);
            }
            finally
            {
                s.Transaction.Commit();
            }

        }

        public void saveStoredLink(DomainModel.StoredLink l)
        {

            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                s.Save(l);
            }
            catch
            {
                // неудачная запись не сохраняется
                s.Transaction.Rollback();
                throw;
            }
            finally
            {
                // After a rollback the transaction is no longer active, so this commit runs only
                // when Save succeeded.
                if (s.Transaction.IsActive) s.Transaction.Commit();
            }

        }

        /// <summary>
        /// Returns the link text only when the record with this id also belongs to userId;
        /// otherwise it returns null.
        /// </summary>
        public string findStoredLinkByLinkId(int linkId, string userId)
        {
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return findStoredLinkByLinkId(s, linkId, userId);
            }
            finally
            {
                s.Transaction.Commit();
            }
        }

        public string findSLByLinkId (int linkId) // поиск по линк ид без привязки к пользователю
        {
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return findSLByLinkId(s, linkId);
            }
            finally
            {
                s.Transaction.Commit();
            }
        }

        /// <summary>
        /// Returns the linkId value of the record whose id is Id, not its text.
        /// </summary>
        public string getGuidLinkByLinkId(int Id)
        {
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return getGuidLinkByLinkId(s, Id);
            }
            finally
            {
                s.Transaction.Commit();
            }
        }

        public StoredLink getStoredLinkByTextByUserId(string Text, int userId)
        {
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return getStoredLinkByTextByUserId(s, Text, userId);
            }
            finally
            {
                s.Transaction.Commit();
            }
        }

        public StoredLink getStoredLinkByText(string Text)
        {
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return getStoredLinkByText(s, Text);
            }
            finally
            {
                s.Transaction.Commit();
            }
        }

        /// <summary>
        /// Returns true even when no record has this id, because the static method does not report
        /// how many records changed.
        /// </summary>
        public bool updateStoredLinkById(int id, string text)
        {
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return updateStoredLinkById(s, id, text);

            }
            catch
            {
                s.Transaction.Rollback();
                throw;
            }
            finally
            {
                if (s.Transaction.IsActive) s.Transaction.Commit();
            }
        }

        public bool delStoredLinkById(int id)
        {
            ISession s = SessionManager.getSession();
            try
            {
                s.BeginTransaction();
                return delStoredLinkById(s, id);

            }
            catch
            {
                s.Transaction.Rollback();
                throw;
            }
            finally
            {
                if (s.Transaction.IsActive) s.Transaction.Commit();
            }
        }

        /// <summary>
        /// получение списка записей списка хранимых ссылок из БД
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static List<DomainModel.StoredLink> getStoredLinks(ISession s, string userId)
        {
            string exp = "select storedLink from StoredLink as storedLink where storedLink.userId = :userId";

            // A null userId is queried as the empty string, so it matches only records stored with
            // an empty userId.
            List<DomainModel.StoredLink> list = (List<DomainModel.StoredLink>)s.CreateQuery(exp).SetString("userId", userId ?? "").List<DomainModel.StoredLink>();

            return list;

        }

        /// <summary>
        /// получение записи списка хранимых ссылок из БД
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string findStoredLinkByLinkId(ISession s, int linkId, string userId)
        {
            string exp = "select storedLink from StoredLink as storedLink where storedLink.id = '" +
                linkId + "'and storedLink.userId = :userId";

            List<DomainModel.StoredLink> list = (List<DomainModel.StoredLink>)s.CreateQuery(exp).SetString("userId", userId ?? "").List<DomainModel.StoredLink>();

            // Only the first record is used: the loop returns on its first pass, and an empty list
            // falls through to null.
            foreach (StoredLink _storedLink in list)
            {
                return _storedLink.linkText;
            }
   
            return null;
        }

        public static string findSLByLinkId(ISession s, int linkId) // поиск по линк ид без привязки к пользователю
        {
            string exp = "select storedLink from StoredLink as storedLink where storedLink.id = '" + 
                linkId + "'";

            List<DomainModel.StoredLink> list = (List<DomainModel.StoredLink>)s.CreateQuery(exp).List<DomainModel.StoredLink>();

            foreach (StoredLink _storedLink in list)
            {
                return _storedLink.linkText;
            }

            return null;
        }

        public static string getGuidLinkByLinkId(ISession s, int id)
        {
            string exp = "select storedLink from StoredLink as storedLink where storedLink.id = '"+ id + "'";

            List<DomainModel.StoredLink> list = (List<DomainModel.StoredLink>)s.CreateQuery(exp).List<DomainModel.StoredLink>();

            foreach (StoredLink _storedLink in list)
            {
                // Here linkId, not linkText, is returned.
                return _storedLink.linkId;
            }

            return null;
        }

        /// <summary>
        /// получение записи списка хранимых ссылок из БД
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static StoredLink getStoredLinkByTextByUserId(ISession s, string Text, int userId) 
        {
            string exp = "select storedLink from StoredLink as storedLink where storedLink.text = :text" +
                " and storedLink.userId = '" + userId + "'"; 

            // A null Text is searched as the empty string. The first matching record is returned,
            // or null if none matches.
            List<DomainModel.StoredLink> list = (List<DomainModel.StoredLink>)s.CreateQuery(exp).SetString("text", Text ?? "").List<DomainModel.StoredLink>();

            foreach (StoredLink _storedLink in list)
            {
                return _storedLink;
            }

            return null;
        }

        /// <summary>
        /// получение записи списка хранимых ссылок из БД для вразумения дубликатов
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static StoredLink getStoredLinkByText(ISession s, string Text)
        {
            string exp = "select storedLink from StoredLink as storedLink where storedLink.text = :text";

            // Matches the text across all users, so a text already stored by any user is found.
            List<DomainModel.StoredLink> list = (List<DomainModel.StoredLink>)s.CreateQuery(exp).SetString("text", Text ?? "").List<DomainModel.StoredLink>();

            foreach (StoredLink _storedLink in list)
            {
                return _storedLink;
            }

            return null;
        }

        public static bool updateStoredLinkById(ISession s, int id, string newText)
        {
            IList storedLinks = s.CreateQuery("select storedLink from StoredLink as storedLink where storedLink.id = '" +
                id + "'").List();

            // Every record with this id gets the new text, and true is returned below even if none
            // was found.
            foreach (StoredLink link in storedLinks)
            {
                link.text = newText;
                s.Update(link);
            }
            return true;
        }

        public static bool delStoredLinkById(ISession s, int id)
        {
            IList storedLinks = s.CreateQuery("select storedLink from StoredLink as storedLink where storedLink.id = '" + 
                id + "'").List();

            foreach (StoredLink link in storedLinks)
            {

                // Marks each matching record for deletion. The removals are written when the
                // session flushes, at the latest when the transaction commits.
                s.Delete(link);
            }
 
            return true;
        }

    }
}
