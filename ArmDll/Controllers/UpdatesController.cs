/*
 * Compares the running assembly's version with an update list fetched from the update service and
 * reports whether a newer version or build exists. The constructor builds a proxy from the
 * session's program settings, hands it to UpdateManager and stores the downloaded list in
 * _updates, so creating the controller performs the download. Both check methods only read that
 * stored list and return an empty string when it is null or holds nothing newer.
 */
using ArmDll.DomainModel;
using System.Reflection;
using System.Net;
using ArmDll.Services.ORM;

namespace ArmDll.Controllers
{
    public class UpdatesController
    {

        #region конструкторы

        public UpdatesController()
        {
            WebProxy newProxy;

            // Credentials are attached only when a proxy login is configured; otherwise the proxy
            // is used without authentication.
            if (Session.CurrentSession.programmSettings.useProxyForWcf)
            {
                newProxy = new WebProxy(Session.CurrentSession.programmSettings.proxyAdress);
                if (Session.CurrentSession.programmSettings.proxyLogin != "")
                {
                    newProxy.Credentials = new NetworkCredential(Session.CurrentSession.programmSettings.proxyLogin, Session.CurrentSession.programmSettings.proxyPassword);
                }
            }
            else
            {
                newProxy = new WebProxy();
                newProxy.UseDefaultCredentials = false;
            }
            UpdateManager updateManager = new UpdateManager(newProxy);
            _updates = updateManager.downloadChanges();
        }

        #endregion

        #region методы
        /// <summary>
        /// Метод, проверяющий наличие новой версии ПО
        /// </summary>
        /// <returns>string возвращает строку или пустую строку</returns>
        public string checkNewBuild()
        {
            if (_updates == null)
            {
                return string.Empty;
            }
            int currVerNum = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major * 10 + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
            int currBuildNum = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build * 10 + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;
            foreach (VersionBlock vb in _updates.versions)
            {
                if (vb.number == currVerNum)
                {
                    foreach (BuildBlock bb in vb.builds)
                    {
                        // Only builds listed under the current version are considered, and the
                        // first one in list order whose number exceeds the current build number is
                        // returned as its digits.
                        if (bb.number > currBuildNum)
                        {
                            return bb.number.ToString().Insert(1, "");
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Метод, проверяющий наличие новой подверсии ПО
        /// </summary>
        /// <returns>string возвращает строку или пустую строку</returns>
        public string checkNewVersion()
        {
            if (_updates == null)
            {
                return string.Empty;
            }
            int currVerNum = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major * 10 + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
            int currBuildNum = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build * 10 + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;
            foreach (VersionBlock vb in _updates.versions)
            {
                if (vb.number > currVerNum)
                {
                    // A dot is placed after the first digit, so version block 24 is returned as
                    // "2.4"; the first larger block in list order wins.
                    return vb.number.ToString().Insert(1, ".");
                }
            }
            return string.Empty;
        }

        #endregion

        #region поля

        private Updates _updates;

        #endregion
    }
}
