using ArmDll.DomainModel;
using ArmDll.Services.ORM;

namespace Arm.UI.Domain.Helpers.Web
{
    /// <summary>
    /// Избранные ссылки вошедшего пользователя
    /// </summary>
    public static class StoredLinksHelper
    {
        /// <summary>
        /// Ссылки с таким названием у пользователя еще нет
        /// </summary>
        public static bool checkStoredLink(string title)
        {
            return new StoredLinksORMManager().getStoredLinkByTextByUserId(title, ArmDll.Session.CurrentSession.loggedUser.id) == null;
        }

        public static void saveStoredLink(string link, string description, string title)
        {
            new StoredLinksORMManager().saveStoredLink(new StoredLink
            {
                linkId = link,
                linkText = description,
                text = title,
                userId = ArmDll.Session.CurrentSession.loggedUser.id
            });
        }
    }
}
