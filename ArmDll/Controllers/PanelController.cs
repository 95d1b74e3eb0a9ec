/*
 * Gets Word and a panel ready for a chosen card, and handles the panel's startup signals.
 * lanchNpaPanel stores the user and card ids through PanelManager, loads the card in an ORM
 * session and picks the edition with the latest date. It writes that edition's bytes to a file and
 * starts Word on it; if the card id is 0 or there are no editions, Word gets a null filename.
 * panelLoaded reads back the stored user id, loads that user into the current session and turns
 * autostart off. startFail only turns autostart off.
 */
using System;
using System.Collections.Generic;
using ArmDll.Services.ORM;
using ArmDll.Services.RegistryManagers;
using ArmDll.DomainModel;
using ArmDll.Services.Converter;
using System.Diagnostics;
using ArmDll.Services;
using ArmDiag;

namespace ArmDll.Controllers
{
    public class PanelController
    {
        //вызывается при запуске панели
        public void lanchNpaPanel(Int64 cardId)
        {
            //запишем данные для панели в реестр
            PanelManager.preparePanel(Session.CurrentSession.loggedUser.id, cardId);

            string filename = null;
            //если карточка не пуста
            if (cardId != 0)
            {
                using (var session = Services.ORM.SessionManager.getSession())
                {	
                    //выгрузим карточку из базы
                    var card = CardORMManager.load(session, cardId);

                    //отсортируем редакции по убыванию
                    SortedList<DateTime, Edition> sortedList = new SortedList<DateTime, Edition>();

                    foreach (Edition e in card.editions)
                    {
                        // SortedList rejects duplicate keys, so an edition whose date is already
                        // taken moves forward one second until the key is free. For example, two
                        // editions at 10:00:00 end up at 10:00:00 and 10:00:01. The shifted date
                        // is written into the edition object itself.
                        while (sortedList.ContainsKey(e.date))
                         {		
                            e.date = e.date + (new TimeSpan(0, 0, 0, 1));
                         }
                         sortedList.Add(e.date, e);
                    }

                    //последняя по времени считается рабочей
                    if (sortedList.Count > 0)
                    {
                        // SortedList keeps its keys in ascending order, so the last key is the
                        // latest date.
                        var lastDate = sortedList.Keys[sortedList.Count - 1]; //берем последний ключ
                        var workingEdition = sortedList[lastDate]; //и берем редакцию по нему

                        //выгрузим редакцию в файл
                        filename = Converter.CreateFileFromBytes(workingEdition.wordDocument, workingEdition.fileExt);
                    }
                }

                
            }

            // filename is still null here when cardId is 0, or when the card has no editions.
            Services.Shell.StartWord(filename);
        }   

        //этот метод вызывается, когда панель просигналит, что она загрузилась
        public static void panelLoaded()
        {
            // The registry default is "0", and swithOffAutostart writes "0", so 0 means no user is
            // waiting for the panel.
            int userId = PanelManager.getUserId();
            
            if (0 == userId)
            {
                throw new Exception("Не авторизированный пользователь. Панель не будет запущена");
            }

            Session.CurrentSession.loggedUser = new UserORMManager().loadUser(userId);

            //выключим автостарт панели
            PanelManager.swithOffAutostart();
        }

        public void startFail()
        {
            PanelManager.swithOffAutostart();
        }

        public void launchAcrobat(string filename)
        {
           

            Process proc = new Process();
            // On OS major version 6 or higher, the "runas" verb asks for elevated rights when the
            // reader starts.
            if (Environment.OSVersion.Version.Major >= 6)
                proc.StartInfo.Verb = "runas";
            proc.StartInfo.FileName = "AcroRd32.exe";
            // The quotes keep a path that contains spaces together as one argument.
            proc.StartInfo.Arguments = "\"" + filename + "\"";

            proc.Start();
        }


        
    }
}
