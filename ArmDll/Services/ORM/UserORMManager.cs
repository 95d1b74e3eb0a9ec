/*
 * Manages User records through NHibernate: creating with a unique-login check, updating, loading,
 * deleting, and looking users up by login, by login and password, or all at once. Each method
 * opens a transaction on the session from SessionManager.getSession and commits it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArmDll.Services.ORM;
using NHibernate;
using ArmDll.DomainModel;

namespace ArmDll.Services.ORM
{
    public class UserORMManager
    {
        public void saveUser(User user)
        {
            // The login check runs in its own transaction before the save, and a taken login
            // throws before anything is written.
            if (userLoginIsExisting(user.login))
                throw new Exception("Такой логин уже существует");

            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            try
            {
                session.Save(user);
                session.Flush();
                session.Transaction.Commit();
            }
            catch
            {
                // Only saveUser rolls back on failure; the exception is rethrown after the
                // rollback.
                session.Transaction.Rollback();
                throw;
            }
        }

        public void updateUser(User user)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            // Merge returns the session-bound copy of the user, which Update then attaches; Flush
            // writes the change before the commit.
            session.Update(session.Merge(user));
            session.Flush();
            session.Transaction.Commit();
        }

        public User loadUser(int userId)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            // Load may return an uninitialised proxy, so an unknown id can surface only when a
            // property is read.
            User user = session.Load<User>(userId);
            session.Transaction.Commit();
            return user;
        }

        public void deleteUser(int usrId)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            session.Delete(session.Load(typeof(User), usrId));
            session.Flush();
            session.Transaction.Commit();
        }

        private bool userLoginIsExisting(string login)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();


            int cnt = session.CreateQuery("select user from User as user where user.login=:login").SetString("login", login).List().Count;
            session.Transaction.Commit();
            // A count of one or more matching users means the login is taken.
            return (cnt == 0 ? false : true);
        }

        public User getUserByLoginAndPassword(string login, string password)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();


            IList<User> users = session.CreateQuery("select user from User as user where user.login=:login and user.password=:password").SetString("login", login).SetString("password", password).List<User>();
            session.Transaction.Commit();
            // No match throws with a message for the user; when several users match, the first one
            // returned is used.
            if (users.Count == 0)
            {
                throw new Exception("Логин или пароль введены неверно");
            }
            else return users[0];
        }

        public User getUser(string login)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();

            IList<User> users = session.CreateQuery("select user from User as user where user.login=:login").SetString("login", login).List<User>();
            session.Transaction.Commit();

            // Unlike getUserByLoginAndPassword, a missing login shows a message box and returns
            // null instead of throwing, so callers must check for null.
            if (users.Count == 0)
            {
                MessageBox.Show("Пользователь user не найден");
                return null;
            }
            else return users[0];
        }


        public System.Collections.IList getAllUsers()
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            // Returns a non-generic list of every user.
            System.Collections.IList users = session.CreateQuery("select user from User as user").List();
            session.Transaction.Commit();
            return users;
        }


    }
}
