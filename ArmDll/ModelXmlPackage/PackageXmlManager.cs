/*
 * Sets the contract the factory's managers share and the order they are called in. Init starts a
 * package, cards are added one by one, and serializePackage writes the package out. Stored
 * packages are read back or removed by name or path.
 */
namespace ArmDll.ModelXmlPackage
{
    using System.Collections.Generic;
    using ArmDll.DomainModel;
    using ArmDll.Session;
    using ArmDll.Helpers;
    using System.Windows.Forms;
    using NHibernate;
    using ArmDll.Services.ORM;
    using ArmDll.ModelXmlPackage.v1;
    using ArmDll.Services.FtpManagers;
    using ArmDll.ModelXmlPackage.v2;
    using ArmDll.ModelXmlPackage.pdf;

    public abstract class PackageXmlManager
    {
        /// <summary>
        /// Implementations keep the NHibernate session they use to load referenced cards while
        /// adding.
        /// </summary>
        public abstract ISession NHibernateSession { get; set; }

        /// <summary>
        /// Получить все карточки из пакета
        /// </summary>
        /// <param name="name">Захардкоженное имя проблемного пакета или полный путь</param>
        /// <returns></returns>
        public abstract  List<Card> getAllCardsFromPackage(string name);

        public abstract void Init(string folder, bool changedAddInfo);

        public abstract void addCardToPackage(Card cardToBeSave);

        public abstract void addCardToPackage(Card cardToBeSave, int stateMode, bool withProjectEdit);

        public abstract string serializePackage();

        public abstract void deleteOldPackageOnHdd(string packageName);
    }
}
