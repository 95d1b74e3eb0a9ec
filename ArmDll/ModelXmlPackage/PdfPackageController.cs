/*
 * Builds a package from selected document cards, uploads it through a WCF file manager and
 * optionally lets the user keep a local copy, then marks the cards as sent and logs each upload;
 * it also loads cards back from a package into the database. The constructor reads the server and
 * proxy settings from the current session once. In sendCardsToServer, createPackage loads each
 * card, drops invalid ones from the caller's list, adds the rest and serializes the package; that
 * trimmed list is what later gets marked and logged. A modal progress form runs on its own thread,
 * and the working thread updates and closes it through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.XPath;
using System.Net;
using System.Windows.Forms;
using ArmDll;
using ArmDll.Services;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using ArmDll.Services.FtpManagers;
using ArmDll.Services.RegistryManagers;
using System.IO;
using ArmDll.Forms;
using System.Threading;
using System.Diagnostics;
using ArmDll.Helpers;

namespace ArmDll.ModelXmlPackage
{
    public class PdfPackageController : PackageManagerFactory
    {
        private PackageXmlManager _packageXmlManager = null;
        private WcfManager _wcfManager = null;
        private CardORMManager _cardORMManager =null;
        private ProgressFormDynamic _progressForm = null;
        private bool _changedAddInfo;

        public PdfPackageController(bool changedAddInfo)
        {
            // The flag is passed to the package manager's Init each time a package is created.
            _changedAddInfo = changedAddInfo;
            setPackageFtpSettings();
        }

        /// <summary>
        /// настройка ftp клиента
        /// </summary>
        private void setPackageFtpSettings()
        {
            _wcfManager =
                new WcfManager()
                {
                    filesDirectory = PathFinder.PackagesDirectory,
                    url = Session.CurrentSession.programmSettings.fileServerWcfAdress,
                    login = Session.CurrentSession.programmSettings.fileServerWcfLogin,
                    pass = Session.CurrentSession.programmSettings.fileServerWcfPassword
                };
            WebProxy proxy;
            // With a proxy configured, credentials are attached only when a proxy login is set;
            // otherwise the proxy is used without explicit credentials.
            if (Session.CurrentSession.programmSettings.useProxyForWcf)
            {
                proxy = new WebProxy(Session.CurrentSession.programmSettings.proxyAdress);
                if (Session.CurrentSession.programmSettings.proxyLogin!="")
                {
                    proxy.Credentials = new NetworkCredential(Session.CurrentSession.programmSettings.proxyLogin, 
                    Session.CurrentSession.programmSettings.proxyPassword);    
                }
                _wcfManager.proxy = proxy;
            }
            else
            {
                // Without a configured proxy the manager still gets a WebProxy object, one with no
                // address and with default credentials turned off.
                proxy = new WebProxy();
                proxy.UseDefaultCredentials = false;
                _wcfManager.proxy = proxy;
            }
        }

        /// <summary>
        /// менеджер отправки пакетов на сервер
        /// </summary>
        internal WcfManager ftpManager
        {
            get { return _wcfManager; }
            set { _wcfManager = value; }
        }

        public bool uploadToFTP(string packageFileName)
        {
            return _wcfManager.upload(packageFileName);
        }

        public void copyToDestinationFolder(string filename, string pathToCopy)
        {
            // The source is the package file under the packages directory, and an existing file at
            // the target path is overwritten.
            FileInfo pathFrom = new FileInfo(PathFinder.createPathInSubfolder(PathFinder.PackagesDirectory,
                filename));
            pathFrom.CopyTo(pathToCopy, true);
        }

        /// <summary>
        /// устанавливает выбранным карточкам флаг была отправка на сервер
        /// </summary>
        /// <param name="cardsListToBeSend"></param>
        public void setSendedStatusNpaInDb(List<long> cardsListToBeSend)
        {
            _cardORMManager = new CardORMManager();
            _cardORMManager.sendCards(cardsListToBeSend);
        }

        /// <summary>
        /// создает пакет на основе выбранных карточек
        /// </summary>
        /// <param name="cardsListToBeSend">выбранные карточки</param>
        /// <returns>возвращает имя сложенного пакета</returns>
        private string createPackage(List<long> cardsListToBeSend)
        {
            try
            {
                // A null list yields an empty name before the progress form is started.
                if (cardsListToBeSend == null) 
                {
                    Trace.WriteLine("cardsListToBeSend == null");
                    return String.Empty;
                }
                startProgressBar();

                _packageXmlManager = CreatePdfPackageManager();
                
                if (_packageXmlManager == null)
                {
                    Trace.WriteLine("_packageXmlManager==null");
                    return String.Empty;
                }
                // Init runs before any card is added, on a manager newly created by this call.
                _packageXmlManager.Init(PathFinder.PackagesDirectory, _changedAddInfo);
                _cardORMManager = new CardORMManager();

                for (int i = 0; i < cardsListToBeSend.Count; i++)
                {
                    // A full garbage collection runs before each card is handled.
                    GC.Collect();
                    // The abort flag is set on the progress form; the exception reaches the catch
                    // below, which closes the form and rethrows, so no package is serialized.
                    if (_progressForm.abort == true) throw new Exception("Операция отменена пользователем!");

                    Card cardToBeSave = _cardORMManager.load(cardsListToBeSend[i]);
                    StringBuilder sb;

                    // Cards that fail to load or lack an adoption, subject or territory are
                    // written to Trace and removed from the list. Each i-- makes the loop revisit
                    // the same index, which now holds the next id.
                    if (cardToBeSave == null)
                    {
                        sb = new StringBuilder();
                        sb.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она null",
                            cardsListToBeSend[i],
                            i);
                        Trace.WriteLine(sb.ToString());
                        // пропущенная карточка не попадает в пакет и не отмечается отправленной
                        cardsListToBeSend.RemoveAt(i--);
                    }
                    else if (cardToBeSave.adoption == null)
                    {
                        sb = new StringBuilder();
                        sb.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет adoption == null",
                            cardsListToBeSend[i],
                            i);
                        sb.AppendFormat("cardToBeSave.name = '{0}'",cardToBeSave.name);
                       
                        Trace.WriteLine(sb.ToString());
                        cardsListToBeSend.RemoveAt(i--);

                    }
                    else if (cardToBeSave.adoption.subject == null)
                    {
                        sb = new StringBuilder();
                        sb.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет subject == null",
                            cardsListToBeSend[i],
                            i);
                        sb.AppendFormat("cardToBeSave.name = '{0}'", cardToBeSave.name);
                        sb.AppendFormat("cardToBeSave.adoption.number = '{0}'", cardToBeSave.adoption.number);
                        Trace.WriteLine(sb.ToString());
                        cardsListToBeSend.RemoveAt(i--);
                            
                    }
                    else if (cardToBeSave.adoption.subject.territory == null)
                    {
                        sb = new StringBuilder();
                        sb.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет territory == null",
                            cardsListToBeSend[i],
                            i);
                                
                        sb.AppendFormat("cardToBeSave.name = '{0}'", cardToBeSave.name);
                        sb.AppendFormat("cardToBeSave.adoption.number = '{0}'", cardToBeSave.adoption.number);
                        sb.AppendFormat("cardToBeSave.adoption.subject.name = '{0}'", cardToBeSave.adoption.subject.name);
                        Trace.WriteLine(sb.ToString());
                        cardsListToBeSend.RemoveAt(i--);

                    }
                    else
                    {
                        // Progress uses the current list length, which shrinks as cards are
                        // removed. With 4 ids and none removed, index 0 gives 1/4*100 = 25 and
                        // index 3 gives 100.
                        int progress = (int)((double)(i + 1) / (double)cardsListToBeSend.Count * 100);

                        // The shown position is the zero-based index, so the first card reads as
                        // document 0 of the total.
                        string msg = "Обрабатывается муниципалитет " + cardToBeSave.adoption.subject.territory.code
                                + " документ " + (i) + " из " + cardsListToBeSend.Count
                                + " ( id = " + cardsListToBeSend[i].ToString() + " )";

                        _progressForm.Invoke(_progressForm.setProgressAndText, progress, msg);
                              
                        // An exception from the key check leaves the loop through the catch, so
                        // one failing territory and date stops the whole package.
                        RegistrationManager.checkKey(cardToBeSave.adoption.subject.territory.code,
                            cardToBeSave.adoption.date);
                        
                        _packageXmlManager.addCardToPackage(cardToBeSave);
                    }
                }
                endProgressBar();
                // The returned file name is what sendCardsToServer uploads, copies and deletes.
                return _packageXmlManager.serializePackage();
            }
            catch
            {
                endProgressBar();
                throw;
            }
        }

        public void LoadPackage(String filename)
        {
            // The progress form is started before the try so that the finally can always close it.
            startProgressBar();
            try
            {
                PackageXmlManager packageManager = CreatePdfPackageManager();
                using (NHibernate.ISession s = packageManager.NHibernateSession)
                {
                    try
                    {
                        List<Card> cardForLoad = packageManager.getAllCardsFromPackage(filename);
                        for (int i = 0; i < cardForLoad.Count; i++)
                        {
                            Card card = cardForLoad[i];
                            int progress = (int)((double)(i + 1) / (double)cardForLoad.Count * 100);

                            // The adoption, subject and territory of every card are dereferenced
                            // here for the progress text, so each card in the package must have
                            // all three.
                            string progressText = "Обрабатывается карточка " + card.adoption.subject.territory.code
                                    + " документ " + (i) + " из " + cardForLoad.Count
                                    + " ( id = " + card.id.ToString() + " )";

                            _progressForm.Invoke(_progressForm.setProgressAndText, progress, progressText);

                            s.Save(card);
                            // Flushing after each Save sends that card's statements to the
                            // database before the next card is handled.
                            s.Flush();
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            finally
            {
                endProgressBar();
            }
        }

        /// <summary>
        /// запускает прогрессбар обработки документов
        /// </summary>
        private void startProgressBar()
        {
            Thread progressBarThread = new Thread(new ThreadStart(showProgressBar));
            progressBarThread.Start();
            // ShowDialog runs its message loop on the new thread. This loop spins in 10 ms steps
            // until the form exists, is visible and has a handle, because Invoke calls made
            // earlier would fail.
            while (_progressForm == null || !_progressForm.Visible || !_progressForm.IsHandleCreated)
                Thread.Sleep(10);
        }

        /// <summary>
        /// закрывает прогрессбар обработки документов
        /// </summary>
        private void endProgressBar()
        {
            if (!_progressForm.Visible) return;
            // quitForm runs on the form's own thread through Invoke, and the wait below returns
            // only once the form is hidden.
            _progressForm.Invoke(_progressForm.quitForm);
            while (_progressForm.Visible)
                Thread.Sleep(10);
        }

        /// <summary>
        /// показывает прогрессбар обработки документов
        /// </summary>
        private void showProgressBar()
        {
            _progressForm = new ProgressFormDynamic();
            _progressForm.ShowDialog();
        }

        #region Копипаст из XMLPackageController

        /// <summary>
        /// отправляет карточки на сервер
        /// </summary>
        /// <param name="cardsListToBeSend"></param>
        public void sendCardsToServer(List<long> cardsListToBeSend, bool sendToServer, bool saveLocal)
        {
            if (cardsListToBeSend == null)
            {
                Trace.WriteLine("sendCardsToServer: cardsListToBeSend == null");
                return;
            }

            string packageName = createPackage(cardsListToBeSend);
            // The upload happens before any local copy is offered, and a failed upload throws
            // before any card is marked.
            if (sendToServer && !uploadToFTP(packageName))
                throw new Exception("Пакет " + packageName + " не загружен на файловый сервер");

            if (saveLocal)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.AddExtension = true;
                saveFileDialog.InitialDirectory = @"C:\";
                saveFileDialog.Filter = "Пакеты обновлений (*.xml)|*.xml";
                saveFileDialog.DefaultExt = ".xml";
                saveFileDialog.Title = "Укажите путь для сохранения пакета";
                saveFileDialog.FileName = packageName;
                DialogResult Result = saveFileDialog.ShowDialog();
                if (Result == DialogResult.OK)
                    copyToDestinationFolder(packageName, saveFileDialog.FileName);
                // Cancelling the dialog discards the local package file.
                if (Result == DialogResult.Cancel)
                {
                    _packageXmlManager.deleteOldPackageOnHdd(packageName);
                    // пакет, уже загруженный на сервер, отправлен и без копии у себя
                    if (!sendToServer) return;
                }
            }
            // From here the cards still in the list after createPackage's removals are marked sent
            // and logged. This also happens when only a local copy was saved, or when neither
            // sending nor saving was chosen.
            _packageXmlManager.deleteOldPackageOnHdd(packageName);
            setSendedStatusNpaInDb(cardsListToBeSend);
            CreateLog(cardsListToBeSend);
        }

        #endregion

        private void CreateLog(List<long> cardsListToBeSend)
        {
            foreach (long item in cardsListToBeSend)
            {
                // One log entry is written per card id, tied to the logged-in user, with the card
                // target type and the upload action.
                Log log = new Log();
                log.targetId = item;
                log.userId = Session.CurrentSession.loggedUser.id;
                log.targetType = Log.TargetTypes.card();
                log.action = Log.Actions.upload();

                new LogORMManager().save(log);
            }
        }
    }
}
