/*
 * Validation helpers for user management that throw an Exception with a Russian message when an
 * action is not allowed, such as empty credentials, deleting oneself or removing one's own
 * settings right.
 */
using System;
using ArmDll.DomainModel;
using ArmDll.Helpers;

namespace ArmDll.DataHandlers
{
    class UserChecker
    {
        public void checkUserLoginData(string login, string password)
        {
            if (StringChecker.isStringEmpty(login) || StringChecker.isStringEmpty(password))
            {
                throw new System.Exception("Имя или пароль не указаны");
            }
        }
        public void checkDeletedUsers(string userToDeleteLogin, string currentUserLogin)
        {
            if (userToDeleteLogin == currentUserLogin) throw new System.Exception("Нельзя удалить текущего пользователя");
        }
        /// <summary>
        /// Throws only when the edited user is the current one and lacks the settings right; if
        /// that user keeps the right, the change goes ahead and a dialog says it applies after the
        /// next login.
        /// </summary>
        public void checkSettingsRight(User user, string currentUserLogin)
        {
            if (user.login == currentUserLogin
                && !AccessCheck.hasRight(user, AccessCheck.settings())
               )
            {
                throw new Exception("Нельзя удалить доступ к настройкам системы у текущего пользователя");
            }
            if (user.login == currentUserLogin)
            {
                ArmDll.Forms.ErrorForm.ShowDialog("Изменения в правах текущего пользователя вступят в силу после выхода и входа в систему");
            }
        }
    }
}
