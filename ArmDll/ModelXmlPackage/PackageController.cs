using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using ArmDll.Services.FtpManagers;
using ArmDll.Helpers;
using ArmDll.Forms;
using System.Threading;
using ArmDll.Services.ORM;
using ArmDll.DomainModel;

namespace ArmDll.ModelXmlPackage
{
    public class PackageController : PackageManagerFactory
    {
        private PackageXmlManager _packageXmlManager;
        private WcfManager _wcfManager;
        private CardORMManager _cardORMManager;
        private ProgressFormDynamic _progressForm;
        private bool _changedAddInfo;

        public PackageController(bool changedAddInfo)
        {
            _changedAddInfo = changedAddInfo;
            setPackageFtpSettings();
        }

        private void setPackageFtpSettings()
        {
            _wcfManager = new global::ArmDll.Services.FtpManagers.WcfManager();
            _wcfManager.filesDirectory = PathFinder.PackagesDirectory;
            _wcfManager.url = Session.CurrentSession.programmSettings.fileServerWcfAdress;
            _wcfManager.login = Session.CurrentSession.programmSettings.fileServerWcfLogin;
            _wcfManager.pass = Session.CurrentSession.programmSettings.fileServerWcfPassword;

            WebProxy proxy;
            if (Session.CurrentSession.programmSettings.useProxyForWcf)
            {
                proxy = new WebProxy(Session.CurrentSession.programmSettings.proxyAdress);
                if (Session.CurrentSession.programmSettings.proxyLogin != "")
                {
                    proxy.Credentials = new NetworkCredential(Session.CurrentSession.programmSettings.proxyLogin, Session.CurrentSession.programmSettings.proxyPassword);
                }
                _wcfManager.proxy = proxy;
            }
            else
            {
                proxy = new WebProxy();
                proxy.UseDefaultCredentials = false;
                _wcfManager.proxy = proxy;
            }
        }

        internal global::ArmDll.Services.FtpManagers.WcfManager ftpManager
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
            FileInfo packageFile = new FileInfo(PathFinder.createPathInSubfolder(PathFinder.PackagesDirectory, filename));
            packageFile.CopyTo(pathToCopy, true);
        }

        public void setSendedStatusNpaInDb(List<long> cardsListToBeSend)
        {
            _cardORMManager = new CardORMManager();
            _cardORMManager.sendCards(cardsListToBeSend);
        }

        private string createPackage(List<long> cardsListToBeSend)
        {
            try
            {
                if (cardsListToBeSend == null)
                {
                    Trace.WriteLine("cardsListToBeSend == null");
                    return String.Empty;
                }

                startProgressBar();

                _packageXmlManager = CreatePackageManager();
                if (_packageXmlManager == null)
                {
                    Trace.WriteLine("_packageXmlManager==null");
                    return String.Empty;
                }

                _packageXmlManager.Init(PathFinder.PackagesDirectory, _changedAddInfo);
                _cardORMManager = new CardORMManager();


                for (int cardIndex = 0; cardIndex < cardsListToBeSend.Count; cardIndex++)
                {
                    GC.Collect();
                    if (_progressForm.abort)
                    {
                        throw new Exception("Операция отменена пользователем!");
                    }

                    long currCardId = cardsListToBeSend[cardIndex];
                    Card cardToBeSave = _cardORMManager.load(currCardId);
                    if (cardToBeSave == null)
                    {
                        StringBuilder stbld = new StringBuilder();
                        stbld.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она null", currCardId, cardIndex);
                        Trace.WriteLine(stbld.ToString());
                        // пропущенная карточка не попадает в пакет и не отмечается отправленной
                        cardsListToBeSend.RemoveAt(cardIndex--);
                        continue;
                    }
                    if (cardToBeSave.adoption == null)
                    {
                        StringBuilder stbld = new StringBuilder();
                        stbld.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет adoption == null", currCardId, cardIndex);
                        stbld.AppendFormat("cardToBeSave.name = '{0}'", cardToBeSave.name);
                        Trace.WriteLine(stbld.ToString());
                        cardsListToBeSend.RemoveAt(cardIndex--);
                        continue;
                    }
                    if (cardToBeSave.adoption.subject == null)
                    {
                        StringBuilder stbld = new StringBuilder();
                        stbld.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет subject == null", currCardId, cardIndex);
                        stbld.AppendFormat("cardToBeSave.name = '{0}'", cardToBeSave.name);
                        stbld.AppendFormat("cardToBeSave.adoption.number = '{0}'", cardToBeSave.adoption.number);
                        Trace.WriteLine(stbld.ToString());
                        cardsListToBeSend.RemoveAt(cardIndex--);
                        continue;
                    }
                    if (cardToBeSave.adoption.subject.territory == null)
                    {
                        StringBuilder stbld = new StringBuilder();
                        stbld.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет territory == null", currCardId, cardIndex);
                        stbld.AppendFormat("cardToBeSave.name = '{0}'", cardToBeSave.name);
                        stbld.AppendFormat("cardToBeSave.adoption.number = '{0}'", cardToBeSave.adoption.number);
                        stbld.AppendFormat("cardToBeSave.adoption.subject.name = '{0}'", cardToBeSave.adoption.subject.name);
                        Trace.WriteLine(stbld.ToString());
                        cardsListToBeSend.RemoveAt(cardIndex--);
                        continue;
                    }
                    int progress = (int)(((double)cardIndex + 1) / (double)cardsListToBeSend.Count * 100);
                    string msg = "Обрабатывается муниципалитет "
                       + cardToBeSave.adoption.subject.territory.code
                       + " документ " + cardIndex
                       + " из " + cardsListToBeSend.Count
                        + " ( id = " + currCardId.ToString() + " )";

                    _progressForm.Invoke(_progressForm.setProgressAndText, progress, msg);

                    global::ArmDll.Services.RegistryManagers.RegistrationManager.checkKey(cardToBeSave.adoption.subject.territory.code, cardToBeSave.adoption.date);
                    //доавление карточки в пакет
                    _packageXmlManager.addCardToPackage(cardToBeSave);
                }

                endProgressBar();

                return _packageXmlManager.serializePackage();
            }
            catch
            {
                endProgressBar();
                throw;
            }
        }

        private string createPackage(List<long> cardsListToBeSend, int stateMode, bool withProjectEdit)
        {
            try
            {
                if (cardsListToBeSend == null)
                {
                    Trace.WriteLine("cardsListToBeSend == null");
                    return String.Empty;
                }

                startProgressBar();

                _packageXmlManager = CreatePackageManager();
                if (_packageXmlManager == null)
                {
                    Trace.WriteLine("_packageXmlManager==null");
                    return String.Empty;
                }

                _packageXmlManager.Init(PathFinder.PackagesDirectory, _changedAddInfo);
                _cardORMManager = new CardORMManager();


                for (int cardIndex = 0; cardIndex < cardsListToBeSend.Count; cardIndex++)
                {
                    GC.Collect();
                    if (_progressForm.abort)
                    {
                        throw new Exception("Операция отменена пользователем!");
                    }

                    long currCardId = cardsListToBeSend[cardIndex];
                    Card cardToBeSave = _cardORMManager.load(currCardId);
                    if (cardToBeSave == null)
                    {
                        StringBuilder stbld = new StringBuilder();
                        stbld.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она null", currCardId, cardIndex);
                        Trace.WriteLine(stbld.ToString());
                        // пропущенная карточка не попадает в пакет и не отмечается отправленной
                        cardsListToBeSend.RemoveAt(cardIndex--);
                        continue;
                    }
                    if (cardToBeSave.adoption == null)
                    {
                        StringBuilder stbld = new StringBuilder();
                        stbld.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет adoption == null", currCardId, cardIndex);
                        stbld.AppendFormat("cardToBeSave.name = '{0}'", cardToBeSave.name);
                        Trace.WriteLine(stbld.ToString());
                        cardsListToBeSend.RemoveAt(cardIndex--);
                        continue;
                    }
                    if (cardToBeSave.adoption.subject == null)
                    {
                        StringBuilder stbld = new StringBuilder();
                        stbld.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет subject == null", currCardId, cardIndex);
                        stbld.AppendFormat("cardToBeSave.name = '{0}'", cardToBeSave.name);
                        stbld.AppendFormat("cardToBeSave.adoption.number = '{0}'", cardToBeSave.adoption.number);
                        Trace.WriteLine(stbld.ToString());
                        cardsListToBeSend.RemoveAt(cardIndex--);
                        continue;
                    }
                    if (cardToBeSave.adoption.subject.territory == null)
                    {
                        StringBuilder stbld = new StringBuilder();
                        stbld.AppendFormat("Пропускаем карточку с id = {0} и индексом {1}, потому что она имеет territory == null", currCardId, cardIndex);
                        stbld.AppendFormat("cardToBeSave.name = '{0}'", cardToBeSave.name);
                        stbld.AppendFormat("cardToBeSave.adoption.number = '{0}'", cardToBeSave.adoption.number);
                        stbld.AppendFormat("cardToBeSave.adoption.subject.name = '{0}'", cardToBeSave.adoption.subject.name);
                        Trace.WriteLine(stbld.ToString());
                        cardsListToBeSend.RemoveAt(cardIndex--);
                        continue;
                    }
                    int progress = (int)(((double)cardIndex + 1) / (double)cardsListToBeSend.Count * 100);
                    string msg = "Обрабатывается муниципалитет "
                       + cardToBeSave.adoption.subject.territory.code
                       + " документ " + cardIndex
                       + " из " + cardsListToBeSend.Count
                        + " ( id = " + currCardId.ToString() + " )";

                    _progressForm.Invoke(_progressForm.setProgressAndText, progress, msg);

                    global::ArmDll.Services.RegistryManagers.RegistrationManager.checkKey(cardToBeSave.adoption.subject.territory.code, cardToBeSave.adoption.date);

                    //доавление карточки в пакет
                    _packageXmlManager.addCardToPackage(cardToBeSave, stateMode, withProjectEdit);
                }

                endProgressBar();

                return _packageXmlManager.serializePackage();
            }
            catch
            {
                endProgressBar();
                throw;
            }
        }

        private void startProgressBar()
        {
            Thread thrd = new Thread(new ThreadStart(showProgressBar));
            thrd.Start();
            while (_progressForm == null || !_progressForm.Visible || !_progressForm.IsHandleCreated) Thread.Sleep(10);
        }

        private void endProgressBar()
        {
            if (!_progressForm.Visible) return;

            _progressForm.Invoke(_progressForm.quitForm);

            while (_progressForm.Visible) Thread.Sleep(10);
        }

        private void showProgressBar()
        {
            _progressForm = new ProgressFormDynamic();
            _progressForm.ShowDialog();
        }


        public void sendCardsToServer(List<long> cardsListToBeSend, bool sendToServer, bool saveLocal)
        {
            if (cardsListToBeSend == null)
            {
                Trace.WriteLine("sendCardsToServer: cardsListToBeSend == null");
                return;
            }
            string filePath = this.createPackage(cardsListToBeSend);

            if (sendToServer && !this.uploadToFTP(filePath))
                throw new Exception("Пакет " + filePath + " не загружен на файловый сервер");

            // Сохранить у себя
            if (saveLocal)
            {
                // сохраняем у себя в случае указания пользователем такого действия но перед этим необходимо 
                // удалить пакет из папки с пакетами!!
                    SaveFileDialog pkgFile = new SaveFileDialog();
                    pkgFile.AddExtension = true;
                    pkgFile.InitialDirectory = @"C:\";
                    pkgFile.Filter = "Пакеты обновлений (*.xml)|*.xml";
                    pkgFile.DefaultExt = ".xml";
                    pkgFile.Title = @"Укажите путь для сохранения пакета";
                    pkgFile.FileName = filePath;
                    DialogResult savingToLocalMachineRes = pkgFile.ShowDialog();
                    if (savingToLocalMachineRes == DialogResult.OK)
                        this.copyToDestinationFolder(filePath, pkgFile.FileName);
                    if (savingToLocalMachineRes == DialogResult.Cancel)
                    {
                        _packageXmlManager.deleteOldPackageOnHdd(filePath);
                        // пакет, уже загруженный на сервер, отправлен и без копии у себя
                        if (!sendToServer) return;
                    }
            }
            _packageXmlManager.deleteOldPackageOnHdd(filePath);
            this.setSendedStatusNpaInDb(cardsListToBeSend);
            CreateLog(cardsListToBeSend);            
        }

        public void sendCardsToServer(List<long> cardsListToBeSend, bool sendToServer, bool saveLocal, int stateMode, bool withProjectEdit)
        {
            if (cardsListToBeSend == null)
            {
                Trace.WriteLine("sendCardsToServer: cardsListToBeSend == null");
                return;
            }

            //Добавление карточек в пакет
            string filePath = this.createPackage(cardsListToBeSend, stateMode, withProjectEdit);
            
            //Отправка пакета на сервер
            if (sendToServer && !this.uploadToFTP(filePath))
                throw new Exception("Пакет " + filePath + " не загружен на файловый сервер");

            // Сохранить у себя
            if (saveLocal)
            {
                // сохраняем у себя в случае указания пользователем такого действия но перед этим необходимо 
                // удалить пакет из папки с пакетами!!
                    SaveFileDialog pkgFile = new SaveFileDialog();
                    pkgFile.AddExtension = true;
                    pkgFile.InitialDirectory = @"C:\";
                    pkgFile.Filter = "Пакеты обновлений (*.xml)|*.xml";
                    pkgFile.DefaultExt = ".xml";
                    pkgFile.Title = @"Укажите путь для сохранения пакета";
                    pkgFile.FileName = filePath;
                    DialogResult savingToLocalMachineRes = pkgFile.ShowDialog();
                    if (savingToLocalMachineRes == DialogResult.OK)
                        this.copyToDestinationFolder(filePath, pkgFile.FileName);
                    if (savingToLocalMachineRes == DialogResult.Cancel)
                    {
                        _packageXmlManager.deleteOldPackageOnHdd(filePath);
                        // пакет, уже загруженный на сервер, отправлен и без копии у себя
                        if (!sendToServer) return;
                    }
            }
            _packageXmlManager.deleteOldPackageOnHdd(filePath);

            //проставляем статусы отправки выбранным карточкам
            this.setSendedStatusNpaInDb(cardsListToBeSend);
            CreateLog(cardsListToBeSend);            
        }

        private void CreateLog(List<long> cardsListToBeSend)
        {
            foreach (long id in cardsListToBeSend)
            {
                Log log = new Log();
                log.targetId = id;
                log.userId = Session.CurrentSession.loggedUser.id;
                log.targetType = Log.TargetTypes.card();
                log.action = Log.Actions.upload();
                new LogORMManager().save(log);
            }
        }
    }
}
