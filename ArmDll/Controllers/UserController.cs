/*
 * Exposes user operations to callers and routes each one through one shared UserORMManager. The
 * save, delete and update methods first run a UserChecker check, then call the ORM, then write an
 * audit Log row attributed to the user held in Session.CurrentSession. If a check or ORM call
 * throws, no log row is written, because logging comes last. The load and lookup methods pass
 * their arguments straight to the ORM manager with no check or log. Each mutating call requires a
 * logged-in user in the current session.
 */
using System.Collections.Generic;
using ArmDll;
using ArmDll.DataHandlers;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
namespace ArmDll.Controllers
{
    public class UserController
    {
        /// <summary>
        /// Created once per controller and shared by every method, so all calls go through the same
        /// ORM manager instance.
        /// </summary>
        UserORMManager _userOrmManager;
        UserChecker _usrChecker;

        #region UserController
        public UserController() 
        {
            this._userOrmManager = new UserORMManager();
            this._usrChecker = new UserChecker();
        }
        #endregion

        #region saveUser
        public void saveUser(User userToBeSave)
        {
            // Login and password are checked before anything is written; the save is reached only
            // if this call returns normally.
            this._usrChecker.checkUserLoginData(userToBeSave.login, userToBeSave.password);
            this._userOrmManager.saveUser(userToBeSave);
            #region log
            Log log = new Log();
            // Read after the ORM save, so the log gets whatever id the user object holds once
            // saveUser has returned.
            log.targetId = userToBeSave.id;
            log.userId = Session.CurrentSession.loggedUser.id;
            log.targetType = Log.TargetTypes.user();
            log.action = Log.Actions.create();
            log.description = userToBeSave.login;
            new LogORMManager().save(log);
            #endregion
        }
        #endregion

        #region loadUser
        public User loadUser(int userId)
        {
            return this._userOrmManager.loadUser(userId);
        }
        #endregion

        #region deleteUser
        public void deleteUser(User userToBeDeleted)
        {
            // The check receives both the target login and the logged-in user's login, before the
            // row is removed.
            this._usrChecker.checkDeletedUsers(userToBeDeleted.login, Session.CurrentSession.loggedUser.login);
            this._userOrmManager.deleteUser(userToBeDeleted.id);
            #region log
            Log log = new Log();
            log.targetId = userToBeDeleted.id;
            log.userId = Session.CurrentSession.loggedUser.id;
            log.targetType = Log.TargetTypes.user();
            log.action = Log.Actions.delete();
            log.description = userToBeDeleted.login;
            new LogORMManager().save(log);
            #endregion
        }
        #endregion

       #region updateUser
        public void updateUser(User user)
        {
            // The checker receives the edited user and the logged-in login before the update is
            // stored.
            this._usrChecker.checkSettingsRight(user, Session.CurrentSession.loggedUser.login);
            this._userOrmManager.updateUser(user);

             #region log
            // Unlike the create and delete logs, this one sets no description.
            Log log = new Log();
            log.targetId = user.id;
            log.userId = Session.CurrentSession.loggedUser.id;
            log.targetType = Log.TargetTypes.user();
            log.action = Log.Actions.edit();
            new LogORMManager().save(log);
            #endregion
        }
        #endregion



        #region getUserByLoginAndPassword
        public User getUserByLoginAndPassword(string login, string password)
        {
            return this._userOrmManager.getUserByLoginAndPassword(login,password);
        }
        #endregion

        #region getAllUsers

        public System.Collections.IList getAllUsers()
        {
            return this._userOrmManager.getAllUsers();
        }
        #endregion

        #region getUser

        public User getUser(string login)
        {
            return this._userOrmManager.getUser(login);
        }
        #endregion
    }
}
