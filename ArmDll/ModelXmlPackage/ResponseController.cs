/*
 * Imports document cards from XML response packages into the local database. Packages are fetched
 * through WcfManager into the local "Response" folder and read by the package manager obtained
 * from CreatePackageManager; for each card the matching database card is found and then created or
 * updated, while kinds, subjects, territories and publication sources are looked up and created on
 * demand. A progress form runs on its own thread: startProgressBar must run before the loop and
 * endProgressBar after it or on failure, and every form update goes through Invoke.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using ArmDll.Services.FtpManagers;
using ArmDll.Forms;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Threading;
using ArmDll.Helpers;
using ArmDll.Services.RegistryManagers;

namespace ArmDll.ModelXmlPackage
{
    public class ResponseController : PackageManagerFactory
    {
        private PackageXmlManager _pkgXmlMgr;
        private CardORMManager _cardOrmMgr;
        private WcfManager _wcfManager;
        private KindORMManager _kindOrmMgr;
        private TypeORMManager _typeOrmMgr;
        private SubjectORMManager _sbjOrmMgr;
        private TerritoryORMManager _tOrmMgr;
        /// <summary>
        /// Created on the progress thread by showProgressBar and read from the calling thread;
        /// between runs it still holds the previous, closed form.
        /// </summary>
        private ArmDll.Forms.ProgressFormDynamic _progressForm;

        public ResponseController()
        {
            // filesDirectory is "Response"; getOldPackages resolves the local package folder from
            // this same value.
            _wcfManager = new WcfManager(){ filesDirectory = "Response", url = Session.CurrentSession.programmSettings.fileServerWcfAdress, login = Session.CurrentSession.programmSettings.fileServerWcfLogin, pass = Session.CurrentSession.programmSettings.fileServerWcfPassword    };
           
            // When the proxy option is set, credentials are added only for a non-empty login;
            // otherwise a WebProxy with no address and default credentials turned off is assigned.
            if (Session.CurrentSession.programmSettings.useProxyForWcf)
            {
                var proxy = new System.Net.WebProxy(Session.CurrentSession.programmSettings.proxyAdress);
                if (Session.CurrentSession.programmSettings.proxyLogin != "")
                    proxy.Credentials = new System.Net.NetworkCredential(Session.CurrentSession.programmSettings.proxyLogin, Session.CurrentSession.programmSettings.proxyPassword);
                _wcfManager.proxy = proxy;
            }
            else
            {
                var proxy = new System.Net.WebProxy();
                proxy.UseDefaultCredentials = false;
                _wcfManager.proxy = proxy;
            }
            _cardOrmMgr = new CardORMManager();
            _kindOrmMgr = new KindORMManager();
            _typeOrmMgr = new TypeORMManager();
            _sbjOrmMgr = new SubjectORMManager();
            _tOrmMgr = new TerritoryORMManager();
            // The package manager comes from the factory base class and is initialised with
            // "Response" and false before any getAllCardsFromPackage call.
            _pkgXmlMgr = CreatePackageManager();
            _pkgXmlMgr.Init("Response", false);
        }

        /// <summary>
        /// Applies server processing results to cards already in the database: conformity, act
        /// state and registry id are copied and the card is marked server-processed. Package cards
        /// with no local match are skipped, nothing new is created and no log entries are written.
        /// </summary>
        public void processResponseFromXmlFile(string fileName)
        {
            try
            {

                startProgressBar();
                List<Card> cards = _pkgXmlMgr.getAllCardsFromPackage(fileName);
                for (int i = 0; i < cards.Count; i++)
                {
                    Card xmlCard = cards[i];

                    // Cancelling from the form raises an exception, which the catch below turns
                    // into closing the progress form before rethrowing.
                    if (_progressForm.abort)

                        throw new Exception("Операция отменена пользователем!");
                    // Progress is the truncated share of cards reached: card 3 of 8 gives 3/8*100
                    // = 37.5, shown as 37.
                    int progress = (int)((double)(i + 1) / (double)cards.Count * 100);
                    string progressText = "Пакет " + fileName + "'\n'Обрабатывается документ " + (i + 1) + " из " + cards.Count;
                    // The form lives on another thread, so its delegate is run through Invoke
                    // rather than called directly.
                    _progressForm.Invoke(_progressForm.setProgressAndText, progress, progressText);
                    Card dbCard = _cardOrmMgr.findCard(xmlCard);
                    if (dbCard != null)
                    {
                        dbCard.state.conform = xmlCard.state.conform;
                        dbCard.state.stateNpa = xmlCard.state.stateNpa;
                        dbCard.state.serverProcessed = true;
                        dbCard.registryId = xmlCard.registryId;
                        _cardOrmMgr.update(dbCard);
                    }
                }
                endProgressBar();
                GC.Collect();
            }
            catch (Exception ex)
            {
                endProgressBar();
                throw (ex);
            }
        }


        /// <summary>
        /// Imports every card in the package: each is matched against the database, filled from the
        /// XML, saved if new or updated if present, and a load log entry is written for it.
        /// </summary>
        public void loadCardsFromLocalXmlFile(string fileName)
        {
            try
            {
                startProgressBar();
                List<Card> cards = _pkgXmlMgr.getAllCardsFromPackage(fileName);
                for (int i = 0; i < cards.Count; i++)
                {
                    Card xmlCard = cards[i];
                    // The registration key is checked for each card's territory code and adoption
                    // date before anything else, including the abort check.
                    RegistrationManager.checkKey(xmlCard.adoption.subject.territory.code, xmlCard.adoption.date);
                    if (_progressForm.abort)

                        throw new Exception("Операция отменена пользователем!");
                    int progress = (int)((double)(i + 1) / (double)cards.Count * 100);
                    StringBuilder progressText = new StringBuilder("Обрабатывается документ " + (i + 1) + " из " + cards.Count);
                    _progressForm.Invoke(_progressForm.setProgressAndText, progress, progressText.ToString());
                    Card dbCard = _cardOrmMgr.findCard(xmlCard);
                    if (dbCard == null)
                    {
                        dbCard = new Card();
                        dbCard = fillDbCardFromXmlCard(dbCard, xmlCard);
                        _cardOrmMgr.save(dbCard);
                    }
                    else
                    {
                        dbCard = fillDbCardFromXmlCard(dbCard, xmlCard);
                        _cardOrmMgr.update(dbCard);
                    }
                    CreateLog(dbCard.id);
                    //прохождение сборщика мусора необходимо, т. к. прогон клиента по нескольким пакетам инициирует “OutOfMemory”
                    if (i % 40 == 0) GC.GetTotalMemory(true);
                }
                endProgressBar();
            }
            catch (Exception ex)
            {
                endProgressBar();
                throw (ex);
            }
        }
        /// <summary>
        /// метод, позволяющий получить из серверного пакета карточки обычного НПА либо проекта
        /// </summary>
        public void loadCardsFromLocalXmlFile(string fileName, int stateMode, bool withProjectEdition)
        {
            try
            {
                startProgressBar();
                List<Card> cards = _pkgXmlMgr.getAllCardsFromPackage(fileName);
                for (int i = 0; i < cards.Count; i++)
                {
                    Card xmlCard = cards[i];
                    RegistrationManager.checkKey(xmlCard.adoption.subject.territory.code, xmlCard.adoption.date);
                    // stateMode 0 skips cards whose state is "проект", 1 keeps only those, and any
                    // other value such as 2 keeps all; skipped cards still pass the key check and
                    // count towards i, so progress jumps past them.
                    if (stateMode == 0 && xmlCard.state.stateNpa == "проект" || stateMode == 1 && xmlCard.state.stateNpa != "проект")
                        continue;

                    if (_progressForm.abort)

                        throw new Exception("Операция отменена пользователем!");
                    int progress = (int)((double)(i + 1) / (double)cards.Count * 100);
                    StringBuilder progressText = new StringBuilder("Обрабатывается документ " + (i + 1) + " из " + cards.Count);
                    _progressForm.Invoke(_progressForm.setProgressAndText, progress, progressText.ToString());

                    Card dbCard = _cardOrmMgr.findCard(xmlCard);
                    if (dbCard == null)
                    {
                        dbCard = new Card();
                        // The overload receives stateMode and withProjectEdition, which decide
                        // which editions are copied onto the card.
                        dbCard = fillDbCardFromXmlCard(dbCard, xmlCard, stateMode, withProjectEdition);
                        _cardOrmMgr.save(dbCard);
                    }
                    else
                    {
                        dbCard = fillDbCardFromXmlCard(dbCard, xmlCard, stateMode, withProjectEdition);
                        _cardOrmMgr.update(dbCard);
                    }
                    CreateLog(dbCard.id);
                    //прохождение сборщика мусора необходимо, т. к. прогон клиента по нескольким пакетам инициирует “OutOfMemory”
                    if (i % 40 == 0) GC.GetTotalMemory(true);
                }
                endProgressBar();
            }
            catch (Exception ex)
            {
                endProgressBar();
                throw (ex);
            }
        }

        /// <summary>
        /// Starts a separate thread that creates and shows the progress form, then polls every 10
        /// ms until the form exists, is visible and has a window handle, since Invoke needs the
        /// handle. The Visible check also covers later runs, when the field still holds the
        /// previous, closed form.
        /// </summary>
        private void startProgressBar()
        {
            Thread progressThread = new Thread(showProgressBar);
            progressThread.Start();
            while (_progressForm == null || !_progressForm.Visible || !_progressForm.IsHandleCreated) Thread.Sleep(10);
        }

        /// <summary>
        /// Does nothing when the form is already hidden; otherwise asks the form's thread to close
        /// it and waits until it is no longer visible, so it returns only after the dialog is gone.
        /// </summary>
        private void endProgressBar()
        {
            if (!_progressForm.Visible) return;
            _progressForm.Invoke(_progressForm.quitForm);
            while (_progressForm.Visible) Thread.Sleep(10);
        }

        /// <summary>
        /// Runs on the progress thread; ShowDialog blocks this thread and runs its message loop
        /// until the form closes.
        /// </summary>
        private void showProgressBar()
        {
            _progressForm = new ProgressFormDynamic();
            _progressForm.ShowDialog();
        }

        /// <summary>
        /// Copies one XML card onto a database card and returns the same dbCard object. Kinds,
        /// subjects, territories and publication sources are resolved by name against the database
        /// and saved at once when missing, before the caller saves the card. Existing adoption and
        /// state objects are reused, editions are merged by date and publications are replaced. Any
        /// exception is shown in ErrorForm and rethrown.
        /// </summary>
        public Card fillDbCardFromXmlCard(Card dbCard, Card xmlCard)
        {
            try
            {
                dbCard.name = xmlCard.name;
                dbCard.isBasic = dbCard.isBasic;
                dbCard.registryId = xmlCard.registryId;

                // A kind is matched on its name together with its type's name; a new one takes the
                // type found by that type name.
                Kind cardKind = _kindOrmMgr.findKind(xmlCard.kind.name, xmlCard.kind.type.name);
                if (cardKind == null)
                {
                    cardKind = new Kind();
                    cardKind.name = xmlCard.kind.name;
                    cardKind.type = _typeOrmMgr.findType(xmlCard.kind.type.name);
                    _kindOrmMgr.saveKind(cardKind);
                }
                dbCard.kind = cardKind;
                Adoption newAdoption = new Adoption();
                // Reusing the card's existing adoption keeps the same object; only date, number,
                // subject and card are overwritten.
                if (dbCard.adoption != null) newAdoption = dbCard.adoption;
                newAdoption.date = xmlCard.adoption.date;
                newAdoption.number = xmlCard.adoption.number;
                // Subjects are matched by name and territory code; an existing subject is used as
                // is, so its territory and kind are not changed.
                Subject subject = _sbjOrmMgr.findCardSubject(xmlCard.adoption.subject.name, xmlCard.adoption.subject.territory.code);
                if (subject == null)
                {
                    subject = new Subject();
                    subject.name = xmlCard.adoption.subject.name;
                    Territory territory = _tOrmMgr.findTerritory(xmlCard.adoption.subject.territory.code);
                    if (territory == null)
                    {
                        // A missing territory is created, with its code as name, only for cards
                        // whose kind type is "card"; for other types the new subject is saved with
                        // no territory.
                        if (xmlCard.kind.type.name == "card")
                        {
                            territory = new Territory();
                            territory.code = xmlCard.adoption.subject.territory.code;
                            territory.name = territory.code;
                            _tOrmMgr.saveTerritory(territory);
                        }
                    }
                    subject.territory = territory;
                    Kind subjectKind = _kindOrmMgr.findKind(xmlCard.adoption.subject.kind.name, xmlCard.adoption.subject.kind.type.name);
                    if (subjectKind == null)
                    {
                        subjectKind = new Kind();
                        subjectKind.name = xmlCard.adoption.subject.kind.name;
                        subjectKind.type = _typeOrmMgr.findType(xmlCard.adoption.subject.kind.type.name);
                        _kindOrmMgr.saveKind(subjectKind);
                    }
                    subject.kind = subjectKind;
                    _sbjOrmMgr.save(subject);
                }
                newAdoption.subject = subject;
                newAdoption.card = dbCard;

                dbCard.isBasic = xmlCard.isBasic;

                State newState = new State();
                if (dbCard.state != null) newState = dbCard.state;
                newState.isNormative = xmlCard.state.isNormative;
                newState.conform = xmlCard.state.conform;
                newState.stateNpa = xmlCard.state.stateNpa;
                // Imported cards are marked as sent, processed by the server and ready, whatever
                // their earlier flags.
                newState.wasSend = true;
                newState.serverProcessed = true;
                newState.isReady = true;
                newState.card = dbCard;

                // Editions are merged by date: an XML edition is added only if no edition already
                // on the card has the same date, so re-importing a package adds no duplicates and
                // leaves existing editions unchanged.
                foreach (Edition ed in xmlCard.editions)
                {
                    bool exists = false;
                    foreach (Edition dbEd in dbCard.editions)
                        if (dbEd.date == ed.date) { exists = true; break; }
                    if (!exists)
                    {
                        foreach (Link link in ed.links)
                        {
                            // Each link's type is replaced with the database type of the same
                            // name, and the link is pointed at its edition before the edition is
                            // attached.
                            link.type = _typeOrmMgr.findType(link.type.name);
                            link.edition = ed;
                        }
                        ed.card = dbCard;
                        dbCard.editions.Add(ed);
                    }
                }
                // Publications, unlike editions, are rebuilt from the XML each time, so
                // publications absent from the package are dropped from the card.
                dbCard.publications.Clear();
                foreach (Publication publication in xmlCard.publications)
                {
                    // Publication sources are looked up by name, kind name and the card subject's
                    // territory code, passing null when that subject has no territory; new sources
                    // get that territory and a kind under the "publicationSubject" type.
                    Subject publicationSubj = _sbjOrmMgr.findPublicationSource(publication.source.name, publication.source.kind.name, subject.territory == null ? null : subject.territory.code);
                    if (publicationSubj == null)
                    {
                        publicationSubj = new Subject();
                        publicationSubj.name = publication.source.name;
                        publicationSubj.territory = subject.territory;
                        Kind publicationSource = _kindOrmMgr.findKind(publication.source.kind.name, "publicationSubject");
                        if (publicationSource == null)
                        {
                            publicationSource = new Kind();
                            publicationSource.name = publication.source.kind.name;
                            publicationSource.type = _typeOrmMgr.findType("publicationSubject");
                            _kindOrmMgr.saveKind(publicationSource);
                        }
                        publicationSubj.kind = publicationSource;
                        _sbjOrmMgr.save(publicationSubj);
                    }
                    publication.source = publicationSubj;
                    publication.card = dbCard;
                    dbCard.publications.Add(publication);
                }
                // Adoption and state are set on the card only at the end, after all lookups have
                // succeeded.
                dbCard.adoption = newAdoption;
                dbCard.state = newState;
                return dbCard;
            }
            catch (Exception ex)
            {
                // The full exception text is shown here and the exception is rethrown unchanged,
                // so the caller's catch still closes the progress form.
                ErrorForm.ShowDialog(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// перегрузка метода, добавлены параметры, позволяющие получить из серверного пакета карточки обычного НПА либо проекта
        /// </summary>
        public Card fillDbCardFromXmlCard(Card dbCard, Card xmlCard, int stateMode, bool withProjectEdition)
        {
            try
            {
                dbCard.name = xmlCard.name;
                // An unset creation time, which prints as "01.01.0001 0:00:00" under a culture
                // that formats dates this way, is replaced by the first XML edition's date, so
                // that case needs at least one edition; any other value is copied.
                switch ((xmlCard.createTime).ToString())
                {
                    case "01.01.0001 0:00:00":
                        dbCard.createTime = xmlCard.editions[0].date;
                        break;
                    default:
                        dbCard.createTime = xmlCard.createTime;
                        break;
                }
                dbCard.isBasic = dbCard.isBasic;
                dbCard.registryId = xmlCard.registryId;

                // From here the steps match the two-argument overload, apart from the edition
                // filter below.
                Kind cardKind = _kindOrmMgr.findKind(xmlCard.kind.name, xmlCard.kind.type.name);
                if (cardKind == null)
                {
                    cardKind = new Kind();
                    cardKind.name = xmlCard.kind.name;
                    cardKind.type = _typeOrmMgr.findType(xmlCard.kind.type.name);
                    _kindOrmMgr.saveKind(cardKind);
                }
                dbCard.kind = cardKind;
                Adoption newAdoption = new Adoption();
                if (dbCard.adoption != null) newAdoption = dbCard.adoption;
                newAdoption.date = xmlCard.adoption.date;
                newAdoption.number = xmlCard.adoption.number;
                Subject subject = _sbjOrmMgr.findCardSubject(xmlCard.adoption.subject.name, xmlCard.adoption.subject.territory.code);
                if (subject == null)
                {
                    subject = new Subject();
                    subject.name = xmlCard.adoption.subject.name;
                    Territory territory = _tOrmMgr.findTerritory(xmlCard.adoption.subject.territory.code);
                    if (territory == null)
                    {
                        if (xmlCard.kind.type.name == "card")
                        {
                            territory = new Territory();
                            territory.code = xmlCard.adoption.subject.territory.code;
                            territory.name = territory.code;
                            _tOrmMgr.saveTerritory(territory);
                        }
                    }
                    subject.territory = territory;
                    Kind subjectKind = _kindOrmMgr.findKind(xmlCard.adoption.subject.kind.name, xmlCard.adoption.subject.kind.type.name);
                    if (subjectKind == null)
                    {
                        subjectKind = new Kind();
                        subjectKind.name = xmlCard.adoption.subject.kind.name;
                        subjectKind.type = _typeOrmMgr.findType(xmlCard.adoption.subject.kind.type.name);
                        _kindOrmMgr.saveKind(subjectKind);
                    }
                    subject.kind = subjectKind;
                    _sbjOrmMgr.save(subject);
                }
                newAdoption.subject = subject;
                newAdoption.card = dbCard;

                dbCard.isBasic = xmlCard.isBasic;

                State newState = new State();
                if (dbCard.state != null) newState = dbCard.state;
                newState.isNormative = xmlCard.state.isNormative;
                newState.conform = xmlCard.state.conform;
                newState.stateNpa = xmlCard.state.stateNpa;
                newState.wasSend = true;
                newState.serverProcessed = true;
                newState.isReady = true;
                newState.card = dbCard;

                foreach (Edition ed in xmlCard.editions)
                {
                    // Without withProjectEdition, editions dated before the adoption date are
                    // skipped: with adoption on 10 March, an edition of 1 March is left out and
                    // one of 15 March is kept.
                    if (!withProjectEdition && (ed.date < xmlCard.adoption.date))
                        continue;
                    if (xmlCard.state.stateNpa != "проект" && !withProjectEdition && stateMode == 2 && ed.date < xmlCard.adoption.date)
                        continue;
                    bool exists = false;
                    foreach (Edition dbEd in dbCard.editions)
                        if (dbEd.date == ed.date) { exists = true; break; }
                    if (!exists)
                    {
                        foreach (Link link in ed.links)
                        {
                            link.type = _typeOrmMgr.findType(link.type.name);
                            link.edition = ed;
                        }
                        ed.card = dbCard;
                        dbCard.editions.Add(ed);
                    }
                }
                dbCard.publications.Clear();
                foreach (Publication publication in xmlCard.publications)
                {
                    Subject publicationSubj = _sbjOrmMgr.findPublicationSource(publication.source.name, publication.source.kind.name, subject.territory == null ? null : subject.territory.code);
                    if (publicationSubj == null)
                    {
                        publicationSubj = new Subject();
                        publicationSubj.name = publication.source.name;
                        publicationSubj.territory = subject.territory;
                        Kind publicationSource = _kindOrmMgr.findKind(publication.source.kind.name, "publicationSubject");
                        if (publicationSource == null)
                        {
                            publicationSource = new Kind();
                            publicationSource.name = publication.source.kind.name;
                            publicationSource.type = _typeOrmMgr.findType("publicationSubject");
                            _kindOrmMgr.saveKind(publicationSource);
                        }
                        publicationSubj.kind = publicationSource;
                        _sbjOrmMgr.save(publicationSubj);
                    }
                    publication.source = publicationSubj;
                    publication.card = dbCard;
                    dbCard.publications.Add(publication);
                }
                dbCard.adoption = newAdoption;
  
                dbCard.state = newState;
                return dbCard;
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex.ToString());
                throw;
            }
        }



        /// <summary>
        /// Производит загрузку пакетов с сервера на локальный диск. Возвращает список файлов, находящихся в папке обработки.
        /// </summary>
        public List<string> donloadPackagesFromServer()
        {
            // The result starts with the files present in the local folder before this call,
            // followed by the newly downloaded ones.
            List<string> fileList = _wcfManager.getListOfFileNamesOnFtp(".xml");
            List<string> pathesToFiles = new List<string>();
            pathesToFiles.AddRange(getOldPackages());
            foreach (string s in fileList)
            {
                pathesToFiles.Add(_wcfManager.download(s));
                // Each server file is deleted only after its download call returns, so a failing
                // download leaves it and all later files on the server.
                _wcfManager.deleteFileOnFtp(s);
            }
            return pathesToFiles;
        }

        /// <summary>
        /// Deletes a processed package file; FileInfo.Delete does nothing when the file is already
        /// gone.
        /// </summary>
        public void deleteLoadedFile(string filePath)
        {
            FileInfo fi = new FileInfo(filePath);
            fi.Delete();
        }

        public string[] getOldPackages()
        {
            // CreateDirectory makes the local package folder if needed and returns it either way;
            // every file in it is returned, whatever its extension.
            return Directory.GetFiles(Directory.CreateDirectory(PathFinder.createPathInSubfolder(_wcfManager.filesDirectory, "")).FullName);
        }

        /// <summary>
        /// Writes a load log entry for a card id under the current session user, with no
        /// description.
        /// </summary>
        public void CreateLog(long cardId)
        {
            Log l = new Log();
            l.targetId = cardId;
            l.userId = Session.CurrentSession.loggedUser.id;
            l.targetType = Log.TargetTypes.card();
            l.action = Log.Actions.load();
            LogORMManager logMgr = new LogORMManager();
            logMgr.save(l);
        }
    }
}
